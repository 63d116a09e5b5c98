/*
 * A read-only view of one message, with its text, dates, status, type and custom data.
 */
using System;

namespace WellaRo
{
    public interface IMessageModel
    {
        string CustomData { get; }
        string Description { get; }
        DateTime Expiration { get; }
        string Id { get; }
        DateTime SendDate { get; }
        string Status { get; }
        string Title { get; }
        string Type { get; }
    }
}
