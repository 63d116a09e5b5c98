/*
 * Holds the tutorial groups and the prompts they use, and passes itself as the controller to each
 * group it starts. Groups are looked up by their SaveKey. The prompt and Param properties are
 * plain auto-properties.
 */
using System;
using UnityEngine;

/// <summary>
/// Modules that start by themselves and are not done start with it; a module that ends is closed.
/// </summary>
public class TutorialController : MonoBehaviour, ITutorialController
{
    private static TutorialController s_instance;

    public TutorialGroup[] modules;

    public static TutorialController Instance
    {
        get { return s_instance; }
    }

    public ITutorialPrompt BlockerOnly { get; set; }
    public ITutorialPrompt LabelOnly { get; set; }
    public ITutorialPrompt TapPrompt { get; set; }
    public ITutorialPrompt DragPrompt { get; set; }
    public object Param { get; set; }

    private void Awake()
    {
        // The last instance to wake becomes Instance, and nothing here ever clears it.
        s_instance = this;
    }

    private void Start()
    {
        foreach (TutorialGroup module in modules)
        {
            // The end handler is wired before AutoStart runs, so a group that ends during its own
            // start is still closed.
            module.onEnd += module.CloseGroup;
        }
        AutoStart();
    }

    public void AutoStart()
    {
        foreach (TutorialGroup module in modules)
        {
            if (module.AutoStart && !module.IsDone && !module.IsStarted)
            {
                module.StartTutorial(this);
            }
        }
    }

    public ITutorial GetTutorial(string tutorialName)
    {
        return Array.Find(modules, module => module.SaveKey == tutorialName);
    }

    public void StartTutorial(string tutorialName)
    {
        // For an unknown name, Array.Find returns null, and the call then throws
        // NullReferenceException.
        GetTutorial(tutorialName).StartTutorial(this);
    }

    public void EndTutorial(string tutorialName)
    {
        GetTutorial(tutorialName).EndTutorial();
    }
}
