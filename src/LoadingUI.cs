/*
 * Fades a loading screen in and out in response to UIEvent start and finish signals, and raises a
 * static event when each fade ends. The fade in starts from fully transparent. The fade out starts
 * from the current alpha, so finishing partway through a fade in reverses from where it stands.
 * The screen object is active from the start of loading until the fade out ends.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The fades run on unscaled time, so they also run while the game's time is stopped.
/// </summary>
public class LoadingUI : MonoBehaviour
{
    public CanvasGroup loadingScreen;
    public float animationDuration = 0.5f;

    public static event Action StartLoadingAnimationFinished;
    public static event Action ExitLoadingAnimationFinished;

    private void OnEnable()
    {
        UIEvent.StartLoadingE += StartLoading;
        UIEvent.FinishLoadingE += FinishLoading;
    }

    private void OnDisable()
    {
        UIEvent.StartLoadingE -= StartLoading;
        UIEvent.FinishLoadingE -= FinishLoading;
    }

    private void StartLoading()
    {
        loadingScreen.gameObject.SetActive(true);
        StartCoroutine(Fade(0f, 1f, OnStartLoadingFinished));
    }

    private void FinishLoading()
    {
        // Starts from the current alpha rather than 1, so no jump is visible if loading finishes
        // during the fade in.
        StartCoroutine(Fade(loadingScreen.alpha, 0f, OnExitLoadingFinished));
    }

    private IEnumerator Fade(float from, float to, Action onFinished)
    {
        // The ratio time / animationDuration stays below 1 inside the loop, and a duration of 0
        // skips it entirely, so the line after the loop sets the exact end value.
        for (float time = 0f; time < animationDuration; time += Time.unscaledDeltaTime)
        {
            loadingScreen.alpha = Mathf.Lerp(from, to, time / animationDuration);
            yield return null;
        }
        loadingScreen.alpha = to;
        // Runs on the frame after the last step, once alpha has reached its end value.
        onFinished();
    }

    private void OnStartLoadingFinished()
    {
        if (StartLoadingAnimationFinished != null)
        {
            StartLoadingAnimationFinished();
        }
    }

    private void OnExitLoadingFinished()
    {
        // Deactivating only after the fade out keeps the screen visible while it fades.
        loadingScreen.gameObject.SetActive(false);
        if (ExitLoadingAnimationFinished != null)
        {
            ExitLoadingAnimationFinished();
        }
    }
}
