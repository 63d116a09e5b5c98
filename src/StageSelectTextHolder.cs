/*
 * Shows the stage label container on the world map and hides it on the main menu by setting its
 * CanvasGroup alpha, so the labels stay laid out while invisible.
 */
using UnityEngine;

public class StageSelectTextHolder : MonoBehaviour {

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
}
