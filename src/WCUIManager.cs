/*
 * Keeps a stack of back-key responders. A request moves a responder to the top and a release
 * removes it. A hidden listener object, enabled on each request and kept across scene loads, calls
 * the top responder when Escape is pressed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key goes to the responder that asked for it last; destroyed ones are passed over.
/// </summary>
public static class WCUIManager
{
    private static readonly List<IBackButtonResponder> s_responders = new List<IBackButtonResponder>();

    public static void RequestBackButtonInputFocus(IBackButtonResponder responder)
    {
        s_responders.Remove(responder);
        s_responders.Add(responder);
        BackKeyListener.Instance.enabled = true;
    }

    public static void ReleaseBackButtonInputFocus(IBackButtonResponder responder)
    {
        s_responders.Remove(responder);
    }

    private static void OnBackKey()
    {
        // Responders that are destroyed Unity objects compare equal to null and are pruned here;
        // plain C# responders are never removed by this step.
        s_responders.RemoveAll(delegate(IBackButtonResponder responder) { return responder is Object && (Object)responder == null; });
        if (s_responders.Count > 0)
        {
            s_responders[s_responders.Count - 1].OnBackButtonPressed();
        }
    }

    private class BackKeyListener : HiddenSingleton<BackKeyListener>
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnBackKey();
            }
        }

        private void OnDestroy()
        {
            // Destroying the listener empties the whole responder list.
            s_responders.Clear();
        }
    }
}
