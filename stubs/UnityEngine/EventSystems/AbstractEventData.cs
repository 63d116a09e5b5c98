// Stand-in for Unity's UI event system AbstractEventData: the base of event data.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }
}
