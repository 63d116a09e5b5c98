/*
 * Defines message types for loading, playing, finishing and quitting stages, and for preparing
 * scene changes. Each type only carries public fields and has no pool or shared instance, so
 * senders create them with new. Every constructor sets autoRelease to false except
 * PlaySpecialStageMessage's, which leaves the BaseMessage default.
 */
using Mercury.Event;

public class LoadStageMessage : BaseMessage
{
    public string stageId;
    public SceneChangeState state;

    public LoadStageMessage()
    {
        autoRelease = false;
    }
}

public class PlaySpecialStageMessage : BaseMessage
{
    public string stageId;

    public PlaySpecialStageMessage()
    {
    }
}

public class PlayStageMessage : BaseMessage
{
    public string stageId;

    public PlayStageMessage()
    {
        autoRelease = false;
    }
}

public class PrepareQuitStageMessage : BaseMessage
{
    public PrepareQuitStageMessage()
    {
        autoRelease = false;
    }
}

public class PrepareSceneChangeMessage : BaseMessage
{
    public string stageID;
    public SceneChangeState state;

    public PrepareSceneChangeMessage()
    {
        autoRelease = false;
    }
}

public class QuitStageMessage : BaseMessage
{
    /// <summary>
    /// This message carries the stage object itself, while the others identify a stage by an id
    /// string.
    /// </summary>
    public IStage stage;
    /// <summary>
    /// Sent together with stage, so a handler can tell a stage's first clear apart from a replay.
    /// </summary>
    public bool firstClear;

    public QuitStageMessage()
    {
        autoRelease = false;
    }
}

public class StageFinishedMessage : BaseMessage
{
    public string stageId;
    public int score;
    public FinishedState state;

    public StageFinishedMessage()
    {
        autoRelease = false;
    }
}
