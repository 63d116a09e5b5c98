/*
 * Exposes Play so that the entry named in audioId is played through AudioController.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
    public string audioId;
    public PlaySound(){}

    public void Play(){
        AudioController.Play (audioId);
    }
}
