namespace Spine
{
    public class Event
    {
    }
}
