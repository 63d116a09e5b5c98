/*
 * An empty interface with no members of its own.
 */
namespace WellaRo
{
    public interface IMessageProvider
    {
    }
}
