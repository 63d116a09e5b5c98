/*
 * Creates the UI objects that every screen builder here uses. Object makes a RectTransform object
 * on the UI layer under an optional parent. The typed overload adds one component, and Text,
 * Button and Window build on that. Prefab makes a parentless object and registers it with
 * Resources under its name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class UIBuilder
{
    public static GameObject Object(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.layer = LayerMask.NameToLayer("UI");
        if (parent != null)
        {
            // worldPositionStays is false, so the object keeps its local values under the new
            // parent. A null parent leaves the object at the scene root.
            gameObject.transform.SetParent(parent, false);
        }
        // Objects are active unless the caller passes false.
        gameObject.SetActive(active);
        return gameObject;
    }

    public static GameObject Prefab(string name)
    {
        // Created active and at the root, then registered under the same name.
        GameObject prefab = Object(name, null);
        Resources.Register(name, prefab);
        return prefab;
    }

    public static T Object<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Object(name, parent, active).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text)
    {
        Text label = Object<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static Button Button(string name, Transform parent, string label, UnityAction onClick)
    {
        Button button = Object<Button>(name, parent);
        // With a null label no Text is added. An empty string still adds an empty Text.
        if (label != null)
        {
            button.gameObject.AddComponent<Text>().text = label;
        }
        // A null onClick leaves the button with no listener.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// Its Dialog, named NAME + "Panel", holds what shows while it is open.
    /// </summary>
    public static T Window<T>(string name, Transform parent, bool open) where T : UIDialogWindow
    {
        // The window object itself is always active. Only its Dialog follows open.
        T window = Object<T>(name, parent);
        window.Dialog = Object(name + "Panel", window.transform, open);
        return window;
    }
}
