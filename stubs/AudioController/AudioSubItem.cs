using UnityEngine;

public class AudioSubItem
{
    public AudioClip Clip;
}
