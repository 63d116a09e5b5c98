using Mercury.Pooling;

/// <summary>
/// Pooled. A null stage turns the TV off.
/// </summary>
public class SetTVContentMessage : Mercury.Event.BaseMessage
{
    public IStage stage;

    private SetTVContentMessage()
    {
    }

    private static GenericPool<SetTVContentMessage> s_pool = new GenericPool<SetTVContentMessage>();
    public static SetTVContentMessage Obtain()
    {
        return s_pool.Obtain() ?? new SetTVContentMessage();
    }

    public override void Release()
    {
        stage = null;
        s_pool.Store(this);
    }
}
