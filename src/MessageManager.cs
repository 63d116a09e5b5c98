/*
 * Keeps its GameObject alive across scene loads and holds a message provider behind a private
 * property, plus a coroutine that only waits one second.
 */
using DbgCons = System.Diagnostics.ConditionalAttribute;
using RSG;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MessageManager : HiddenSingleton<MessageManager> {
    WellaRo.IMessageProvider _messageProvider;
    
    public MessageManager(){}

    WellaRo.IMessageProvider messageProvider{
        get{
            if (_messageProvider == null) {
                Debug.Log("Init message provider: " + _messageProvider.GetType ().ToString ());
            }
            return _messageProvider;
        }
    }

    /// <summary>
    /// Applies to the whole GameObject, so every component on it persists too.
    /// </summary>
    void Awake (){
        DontDestroyOnLoad (gameObject);
    }

    IEnumerator initMessage(){
        yield return new WaitForSeconds (1);
    }
}
