/// <summary>
/// EndTutorial runs _EndTutorial once for each start; ending a step that does not run does nothing.
/// </summary>
public abstract class AbstractTutorial : ITutorial
{
    private bool m_isStarted;
    private bool m_isDone;
    private ITutorialController m_controller;

    /// <summary>
    /// Both events start with an empty delegate, so raising them needs no null check.
    /// </summary>
    public event OnTutorialStarted onStart = delegate { };
    public event OnTutorialEnded onEnd = delegate { };

    /// <summary>
    /// Defaults to the runtime class name, so each subclass gets its own key.
    /// </summary>
    public virtual string SaveKey
    {
        get { return GetType().Name; }
    }

    public bool IsStarted
    {
        get { return m_isStarted; }
    }

    public virtual bool IsDone
    {
        get { return m_isDone; }
    }

    public virtual bool AutoStart
    {
        get { return false; }
    }

    public ITutorialController Controller
    {
        get { return m_controller; }
    }

    /// <summary>
    /// Does not check IsStarted; a second start resets the flags and raises onStart and
    /// _StartTutorial again.
    /// </summary>
    public void StartTutorial(ITutorialController controller)
    {
        m_controller = controller;
        m_isStarted = true;
        m_isDone = false;
        onStart();
        _StartTutorial();
    }

    public void EndTutorial()
    {
        if (!m_isStarted)
        {
            return;
        }
        // The flags change before _EndTutorial and onEnd, so both see the tutorial as done.
        m_isStarted = false;
        m_isDone = true;
        _EndTutorial();
        onEnd();
    }

    protected abstract void _StartTutorial();
    protected abstract void _EndTutorial();
}
