/*
 * Groups stage items under one parent and shows or hides them through a CanvasGroup with world map
 * and main menu events. InitStageList rebuilds stageList from every active StageSelectItem on this
 * object or its descendants, in hierarchy order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mercury.Event;

public class StagesHolder : MonoBehaviour {
    public List<StageSelectItem> stageList;

    CanvasGroup canvasGroup;

    void OnEnable()
    {
        UIEvent.EnterWorldMapE += OnEnterWorldMap;
        UIEvent.EnterMainMenuE += OnEnterMainMenu;
    }

    void OnDisable()
    {
        UIEvent.EnterWorldMapE -= OnEnterWorldMap;
        UIEvent.EnterMainMenuE -= OnEnterMainMenu;
    }

    void OnEnterWorldMap()
    {
        canvasGroup.alpha = 1;
    }

    void OnEnterMainMenu()
    {
        canvasGroup.alpha = 0;
    }

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public List<StageSelectItem> InitStageList()
    {
        Transform holder = GetComponent<Transform>();
        stageList = new List<StageSelectItem>();
        // collect child stage items into a list
        foreach (var info in holder.GetComponentsInChildren<StageSelectItem>())
        {
            stageList.Add(info);
        }

        return stageList;
    }
}
