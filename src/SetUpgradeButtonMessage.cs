using Mercury.Pooling;

/// <summary>
/// Pooled. Null world and template hide the upgrade button (play mode).
/// </summary>
public class SetUpgradeButtonMessage : Mercury.Event.BaseMessage
{
    public OrderTemplate orderTemplate;
    public World world;

    private SetUpgradeButtonMessage()
    {
    }

    private static GenericPool<SetUpgradeButtonMessage> s_pool = new GenericPool<SetUpgradeButtonMessage>();
    public static SetUpgradeButtonMessage Obtain()
    {
        return s_pool.Obtain() ?? new SetUpgradeButtonMessage();
    }

    public override void Release()
    {
        orderTemplate = null;
        world = null;
        s_pool.Store(this);
    }
}
