public class AudioItem
{
    public AudioSubItem[] subItems;
}
