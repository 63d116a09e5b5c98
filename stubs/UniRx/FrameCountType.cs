namespace UniRx
{
    public enum FrameCountType
    {
        Update,
    }
}
