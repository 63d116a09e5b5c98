/*
 * Plays a looping slideshow on the TV screen for the current stage. A SetTVContentMessage tears
 * down the previous pulse tween and timers. It then hides the screen when the stage is null.
 * Otherwise it starts a ping-pong alpha pulse between 1 and alphaLowLevel and a two-timer cycle.
 * The screen timer completes into ShowTransition and the transition timer into ShowScreen. Stage
 * slides therefore alternate with the transition sprite: each slide shows for screenDuration and
 * the transition for transitionDuration.
 */
using UnityEngine;
using Mercury.Event;
using UnityEngine.UI;
using Mercury.Helper;
using DaikonForge.Tween;

public class TVContent : MonoBehaviour
{
    public Image screen;
    public float screenDuration;
    public float transitionDuration;
    public float alphaDuration;
    public float alphaLowLevel;

    private Tween<float> m_alphaTween;

    private Sprite[] m_sprites;
    private Sprite m_transitionSprite;
    private int m_idx;
    private Timer m_screenTimer;
    private Timer m_transitionTimer;

    private void Awake()
    {
        Messenger.Instance.Subscribe<SetTVContentMessage>(HandleSetTVContentMessage);
        // The screen stays invisible until a stage arrives.
        screen.color = new Color(1, 1, 1, 0);
    }

    private void OnDestroy()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<SetTVContentMessage>(HandleSetTVContentMessage);
        }

        if (m_alphaTween != null)
        {
            m_alphaTween.Release();
            m_alphaTween = null;
        }
    }

    private void SetSprite(Sprite s)
    {
        if (screen != null)
        {
            screen.sprite = s;
            screen.SetNativeSize();
            screen.rectTransform.pivot = SpriteHelper.GetNormalizedPivot(s);
        }
    }

    void ShowScreen()
    {
        SetSprite(m_sprites[m_idx]);
        // The index wraps past the last slide; with three slides it runs 0, 1, 2, 0.
        m_idx = (m_idx + 1) % m_sprites.Length;

        m_screenTimer.Reset();
        m_screenTimer.Start();
    }

    void ShowTransition()
    {
        SetSprite(m_transitionSprite);
        
        m_transitionTimer.Reset();
        m_transitionTimer.Start();
    }

    private bool HandleSetTVContentMessage(BaseMessage msg)
    {
        SetTVContentMessage taskMessage = (SetTVContentMessage)msg;

        IStage stage = taskMessage.stage;

        // stopping old tween
        if (m_alphaTween != null)
        {
            m_alphaTween.Release();
            m_alphaTween = null;
        }

        if (m_screenTimer != null)
        {
            // The old timers are stopped and dropped so that only the timers created below drive
            // the cycle.
            m_screenTimer.Stop();
            m_screenTimer = null;
        }

        if (m_transitionTimer != null)
        {
            m_transitionTimer.Stop();
            m_transitionTimer = null;
        }

        if (stage == null)
        {
            screen.color = new Color(1, 1, 1, 0);
            if (m_alphaTween != null)
            {
                m_alphaTween.Release();
                m_alphaTween = null;
            }
        }
        else
        {
            // Auto cleanup is off because the tween is kept in m_alphaTween and released
            // explicitly, on the next message or in OnDestroy.
            m_alphaTween = Tween<float>.Obtain().SetStartValue(1).SetEndValue(alphaLowLevel).SetDuration(alphaDuration).SetAutoCleanup(false).SetLoopType(DaikonForge.Tween.TweenLoopType.Pingpong).OnExecute((float currentValue) =>
            {
                screen.color = new Color(1, 1, 1, currentValue);
            });
            m_alphaTween.Play();

            m_transitionSprite = stage.TVTransition;
            m_sprites = stage.TVContent;
            m_idx = 0;
            // Both timers are created fresh for each message, with durations read from the
            // inspector fields at that moment.
            m_screenTimer = new Timer(screenDuration);
            m_screenTimer.onComplete += ShowTransition;
            m_transitionTimer = new Timer(transitionDuration);
            m_transitionTimer.onComplete += ShowScreen;

            // Shows slide 0 at once and starts the screen timer, which begins the alternation.
            ShowScreen();
        }
        
        return false;
    }
}
