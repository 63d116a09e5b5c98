/*
 * Defines the event payloads that game systems exchange through BaseMessage, using two reuse
 * patterns. Messages without data expose a single shared static Instance, and each sets
 * autoRelease in its constructor. Messages with data are reached through Obtain, which takes an
 * object from a GenericPool and falls back to new when the pool gives back null. Their Release
 * stores the object back in the pool. Private constructors force callers to go through Instance or
 * Obtain; ClearIngredientMessage is the exception, because its constructor is public.
 */
using System;
using System.Diagnostics;
using Mercury.Event;
using Mercury.Pooling;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class AutoServeCustomerMessage : BaseMessage
{
    /// <summary>
    /// Sets autoRelease to false on the one shared instance, which is the only way callers reach
    /// this message.
    /// </summary>
    private AutoServeCustomerMessage()
    {
        autoRelease = false;
    }

    private static AutoServeCustomerMessage s_instance = new AutoServeCustomerMessage();
    public static AutoServeCustomerMessage Instance { get { return s_instance; } }
}

public class ChangeToNightMessage : BaseMessage
{
    public float duration;

    private ChangeToNightMessage()
    {
    }

    /// <summary>
    /// Every ChangeToNightMessage that Obtain hands out comes from this pool or is a fresh object.
    /// </summary>
    private static GenericPool<ChangeToNightMessage> s_pool = new GenericPool<ChangeToNightMessage>();
    public static ChangeToNightMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new ChangeToNightMessage();
        }

        return obtain;
    }

    /// <summary>
    /// duration is not cleared here, so an instance from the pool keeps its last value until the
    /// caller sets it again.
    /// </summary>
    public override void Release()
    {
        s_pool.Store(this);
    }
}

public class ClearIngredientMessage : BaseMessage
{
    /// <summary>
    /// This constructor is public, so other instances can be created alongside the shared one that
    /// Instance returns.
    /// </summary>
    public ClearIngredientMessage()
    {
        autoRelease = false;
    }

    private static ClearIngredientMessage s_instance = new ClearIngredientMessage();
    public static ClearIngredientMessage Instance { get { return s_instance; } }
}

public class FreezeTimerMessage : BaseMessage
{

    private FreezeTimerMessage()
    {
        autoRelease = false;
    }

    private static FreezeTimerMessage s_instance = new FreezeTimerMessage();
    public static FreezeTimerMessage Instance { get { return s_instance; } }
}

public class PutIngredientMessage : BaseMessage
{
    public string ingredientId;

    private PutIngredientMessage()
    {
    }

    /// <summary>
    /// The pool is private and static, so every sender of a PutIngredientMessage draws from the
    /// same store.
    /// </summary>
    private static GenericPool<PutIngredientMessage> s_pool = new GenericPool<PutIngredientMessage>();
    public static PutIngredientMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new PutIngredientMessage();
        }

        return obtain;
    }

    /// <summary>
    /// ingredientId is left as it was, so callers should set it after each Obtain.
    /// </summary>
    public override void Release()
    {
        s_pool.Store(this);
    }
}

public class ResetCustomerPatienceMessage : BaseMessage
{
    private ResetCustomerPatienceMessage()
    {
        autoRelease = false;
    }

    private static ResetCustomerPatienceMessage s_instance = new ResetCustomerPatienceMessage();
    public static ResetCustomerPatienceMessage Instance { get { return s_instance; } }
}

public class SetBackgroundMessage : BaseMessage
{
    public World world;

    private SetBackgroundMessage()
    {
    }

    private static GenericPool<SetBackgroundMessage> s_pool = new GenericPool<SetBackgroundMessage>();
    public static SetBackgroundMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new SetBackgroundMessage();
        }

        return obtain;
    }

    /// <summary>
    /// world is cleared before storing, so the pool does not keep a World reachable and a reused
    /// message starts empty.
    /// </summary>
    public override void Release()
    {
        world = null;
        s_pool.Store(this);
    }
}

public class SetServingTableMessage : BaseMessage
{
    public OrderTemplate orderTemplate;
    public bool activeContainer;

    private SetServingTableMessage()
    {
    }

    private static GenericPool<SetServingTableMessage> s_pool = new GenericPool<SetServingTableMessage>();
    public static SetServingTableMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new SetServingTableMessage();
        }

        return obtain;
    }

    /// <summary>
    /// Both fields go back to their defaults, null and false, before the object returns to the
    /// pool.
    /// </summary>
    public override void Release()
    {
        orderTemplate = null;
        activeContainer = false;
        s_pool.Store(this);
    }
}

public class SubmitOrderMessage : BaseMessage
{
    public CustomerBehavior targetToServe;

    private SubmitOrderMessage()
    {
    }

    private static GenericPool<SubmitOrderMessage> s_pool = new GenericPool<SubmitOrderMessage>();
    public static SubmitOrderMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new SubmitOrderMessage();
        }

        return obtain;
    }

    /// <summary>
    /// targetToServe is dropped so the pooled object stops referencing a CustomerBehavior once the
    /// message has been handled.
    /// </summary>
    public override void Release()
    {
        targetToServe = null;
        s_pool.Store(this);
    }
}

public class WrongOrderMessage : BaseMessage
{
    public CustomerBehavior target;

    private WrongOrderMessage()
    {
    }

    private static GenericPool<WrongOrderMessage> s_pool = new GenericPool<WrongOrderMessage>();
    public static WrongOrderMessage Obtain()
    {
        var obtain = s_pool.Obtain();
        if (obtain == null)
        {
            obtain = new WrongOrderMessage();
        }

        return obtain;
    }

    /// <summary>
    /// target is set to null before pooling, in the same way SubmitOrderMessage clears
    /// targetToServe.
    /// </summary>
    public override void Release()
    {
        target = null;
        s_pool.Store(this);
    }
}

public class NotEnoughStaminaMessage:BaseMessage
{
    /// <summary>
    /// Carries the action for the handler to run; Release clears it.
    /// </summary>
    public Action callback;
    private NotEnoughStaminaMessage()
    {
        // Unlike the other shared instances, this one sets autoRelease to true.
        autoRelease = true;
    }

    private static NotEnoughStaminaMessage s_instance = new NotEnoughStaminaMessage();
    public static NotEnoughStaminaMessage Instance {get  { return s_instance; } }

    /// <summary>
    /// Release overrides the base behaviour with no pool, so the single shared instance is kept and
    /// only its callback is dropped.
    /// </summary>
    public override void Release()
    {
        callback = null;
    }
}
