// Stand-in for ClockStone Audio Toolkit's AudioItem: a sound by audio ID with its clips.
public class AudioItem
{
    public AudioSubItem[] subItems;
}
