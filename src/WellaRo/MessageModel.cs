/*
 * An immutable message record that implements IMessageModel. It is built either from its
 * individual fields or by copying another IMessageModel property by property. Because the setters
 * are private, values can change only in the two constructors.
 */
using System;

namespace WellaRo{
    public class MessageModel : IMessageModel {
        /// <summary>
        /// Parameter order differs from property order: customData comes third and type comes last,
        /// so positional callers must follow this signature exactly.
        /// </summary>
        public MessageModel(string id, string title, string customData, string status, string description, DateTime sendDate, DateTime expiration, string type){
            Id              = id;
            Title           = title;
            CustomData      = customData;
            Status          = status;
            Description     = description;
            SendDate        = sendDate;
            Expiration      = expiration;
            Type            = type;
        }

        /// <summary>
        /// Gives a new instance that no longer tracks the source model. DateTime values are copied,
        /// and the strings share references, which is harmless because strings are immutable.
        /// </summary>
        public MessageModel(IMessageModel model){
            Id              = model.Id;
            Title           = model.Title;
            CustomData      = model.CustomData;
            Status          = model.Status;
            Description     = model.Description;
            SendDate        = model.SendDate;
            Expiration      = model.Expiration;
            Type            = model.Type;
        }

        public string Id { get; private set; }
        public string Title { get; private set; }
        public string CustomData { get; private set; }
        public string Status { get; private set; }
        public string Description { get; private set; }
        public DateTime SendDate { get; private set; }
        public DateTime Expiration { get; private set; }
        public string Type { get; private set; }
    }
}
