// Stand-in for ClockStone Audio Toolkit's AudioSubItem: one clip of an audio item.
using UnityEngine;

public class AudioSubItem
{
    public AudioClip Clip;
}
