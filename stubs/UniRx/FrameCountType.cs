// Stand-in for UniRx's FrameCountType: which player loop pass counts the frames.
namespace UniRx
{
    public enum FrameCountType
    {
        Update,
    }
}
