/*
 * An empty marker interface; IMessageResult exposes its error as one.
 */
namespace Utilities
{
    public interface IGameError
    {
    }
}
