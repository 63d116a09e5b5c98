/*
 * Tutorial contracts. An ITutorial is started with an ITutorialController, which exposes four
 * prompt kinds and a shared untyped Param. Prompts raise show, hide and triggered events that pass
 * the prompt itself, so one handler can serve several prompts.
 */
using System;
using UnityEngine;

public delegate void OnTutorialStarted();
public delegate void OnTutorialEnded();

/// <summary>
/// Bundles a target object, a position and a local-space flag, the same data that
/// ITutorialPrompt.SetPosition and PromptTarget take.
/// </summary>
public struct PromptTarget
{
    public GameObject target;
    public Vector3 position;
    public bool useLocal;
}

public interface ITutorial
{
    event OnTutorialStarted onStart;
    event OnTutorialEnded onEnd;
    
    string SaveKey { get; }
    bool IsStarted { get; }
    bool IsDone { get; }
    
    bool AutoStart { get; }

    void StartTutorial(ITutorialController controller);
    void EndTutorial();
}

public interface ITutorialController
{
    ITutorialPrompt BlockerOnly { get; }
    ITutorialPrompt LabelOnly   { get; }
    ITutorialPrompt TapPrompt   { get; }
    ITutorialPrompt DragPrompt  { get; }

    /// <summary>
    /// Param is object, so readers must cast it to whatever type the writer stored.
    /// </summary>
    object Param {get;set;}

    void AutoStart();
    ITutorial GetTutorial(string tutorialName);
    void StartTutorial(string tutorialName);
    void EndTutorial(string tutorialName);
}

public interface ITutorialPrompt
{
    event Action<ITutorialPrompt> onShow;
    event Action<ITutorialPrompt> onHide;
    event Action<ITutorialPrompt> onTriggered;

    GameObject PromptObject { get; }
    GameObject PromptTarget { get; set; }
    string PromptLabel { get; set; }

    /// <summary>
    /// useLocal defaults to false, so positions are treated as world space unless requested
    /// otherwise.
    /// </summary>
    void SetPosition(Vector3 pos, bool useLocal = false);
    void Show();
    void Hide();
    void Trigger();
}
