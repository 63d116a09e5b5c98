/*
 * Pairs a message list with an error in one result. The list is stored as given, so later changes
 * to it show through.
 */
using System.Collections.Generic;

namespace WellaRo{
    public class MessageResult : IMessageResult {
        public MessageResult(IList<IMessageModel> messages, Utilities.IGameError error){
            this.messages = messages;
            this.error = error;
        }

        public Utilities.IGameError error { get; private set; }
        public IList<IMessageModel> messages { get; private set; }
    }
}
