using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers that make the UI objects a scene holds.
/// </summary>
public static class UIBuilder
{
    /// <summary>
    /// A UI object under the parent (none: a root object).
    /// </summary>
    public static GameObject Object(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        if (parent != null)
        {
            gameObject.transform.SetParent(parent, false);
        }
        gameObject.SetActive(active);
        return gameObject;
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

    /// <summary>
    /// A button showing its label; a tap calls onClick, the method the scene wires to it.
    /// </summary>
    public static Button Button(string name, Transform parent, string label, UnityAction onClick)
    {
        Button button = Object<Button>(name, parent);
        if (label != null)
        {
            button.gameObject.AddComponent<Text>().text = label;
        }
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A dialog window: its object stays active and its Dialog, named NAME + "Panel", holds what
    /// shows while it is open.
    /// </summary>
    public static T Window<T>(string name, Transform parent, bool open) where T : UIDialogWindow
    {
        T window = Object<T>(name, parent);
        window.Dialog = Object(name + "Panel", window.transform, open);
        return window;
    }
}
