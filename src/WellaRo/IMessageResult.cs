/*
 * Pairs an error value with a list of messages.
 */
using System.Collections.Generic;
using Utilities;

namespace WellaRo
{
    public interface IMessageResult
    {
        IGameError error { get; }
        IList<IMessageModel> messages { get; }
    }
}
