/*
 * Turns a scene-change request into a deferred stage load. The request is stored as a
 * LoadStageMessage, and the loading UI is started. When the loading animation's start finishes, a
 * running game mode that is not yet over is ended first. The stored message is queued only after
 * that mode reports its end. m_cachedMessage carries the request between these callbacks, so
 * ChangeScene relies on OnMessageReceived having filled it earlier.
 */
using Mercury.Event;
using System;
using UnityEngine;

public class RestartListener : MonoBehaviour
{
    private LoadStageMessage m_cachedMessage;
    private Mercury.IGameMode m_cachedGameMode;

    private void OnEnable()
    {
        Messenger.Instance.Subscribe<PrepareSceneChangeMessage>(OnMessageReceived);
        LoadingUI.StartLoadingAnimationFinished += ChangeScene;
    }

    private void OnDisable()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<PrepareSceneChangeMessage>(OnMessageReceived);
        }
        LoadingUI.StartLoadingAnimationFinished -= ChangeScene;
    }

    private bool OnMessageReceived(BaseMessage message)
    {
        PrepareSceneChangeMessage rawMessage = (PrepareSceneChangeMessage)message;

        m_cachedMessage = new LoadStageMessage();
        m_cachedMessage.stageId = rawMessage.stageID;
        m_cachedMessage.state = rawMessage.state;

        UIEvent.StartLoading(); // start loading will trigger Change Scene invoked by loading animation

        return false;
    }

    private void OnEndGame(Mercury.WinState winState)
    {
        if (m_cachedGameMode != null)
        {
            m_cachedGameMode.onEnd -= OnEndGame;
            m_cachedGameMode = null;
        }
        SendCachedMessage();
    }

    private void SendCachedMessage()
    {
        Messenger.Instance.QueueMessage(m_cachedMessage, 0f);
        m_cachedMessage = null;
    }

    private void ChangeScene()
    {
        m_cachedGameMode = Mercury.MercuryGame.Instance.ActiveGameMode;
        // With no active mode, or one already over, the message is queued at once and nothing
        // waits for onEnd.
        if (m_cachedGameMode != null && m_cachedGameMode.GameState != Mercury.GameState.GameOver)
        {
            m_cachedGameMode.onEnd += OnEndGame;
            m_cachedGameMode.EndGame();
        }
        else
        {
            SendCachedMessage();
        }
    }
}
