/*
 * Keeps its GameObject alive across scene loads by calling DontDestroyOnLoad in Awake.
 */
using UnityEngine;

public class PersistentObject : MonoBehaviour {
    public PersistentObject(){}

    void Awake (){
        DontDestroyOnLoad (gameObject);
    }
}
