/*
 * Dresses the stage background for a world and fades it to night. A SetBackgroundMessage fills the
 * day and night images and the prop images from the World, leaving the day image opaque and the
 * night image transparent. A ChangeToNightMessage then tweens the night image from transparent to
 * opaque over the message's duration. Once the fade completes, the day image is hidden. The
 * crossfade relies on the night image drawing over the day image.
 */
using UnityEngine;
using Mercury.Event;
using UnityEngine.UI;
using Mercury.Helper;
using DaikonForge.Tween;

public class StageBackground : MonoBehaviour
{
    public Image background;
    public Image backgroundNight;
    public Image funStuff;
    public Image ac;
    public Image tv;
    
    private void Awake()
    {
        Messenger.Instance.Subscribe<SetBackgroundMessage>(SetBackground);
        Messenger.Instance.Subscribe<ChangeToNightMessage>(ChangeToNight);
    }

    private void OnDestroy()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<SetBackgroundMessage>(SetBackground);
            Messenger.Instance.Unsubscribe<ChangeToNightMessage>(ChangeToNight);
        }
    }

    private bool SetBackground(BaseMessage msg)
    {
        SetBackgroundMessage bgMessage = (SetBackgroundMessage)msg;
        World world = bgMessage.world;
        
        // day background
        background.sprite = world.BackgroundDay;
		background.color = Color.white;
        background.SetNativeSize();

        // night background
        backgroundNight.sprite = world.BackgroundNight;
        // Alpha zero keeps the night sprite assigned but invisible until ChangeToNight fades it
        // in.
        backgroundNight.color = new Color(1, 1, 1, 0);
        backgroundNight.SetNativeSize();

        // fun stuff
        Sprite funStuffSprite = world.FunStuff;
        funStuff.sprite = funStuffSprite;
        funStuff.SetNativeSize();
        funStuff.rectTransform.pivot = SpriteHelper.GetNormalizedPivot(funStuffSprite);

        // AC
        Sprite acSprite = world.AC;
        ac.sprite = acSprite;
        ac.SetNativeSize();
        ac.rectTransform.pivot = SpriteHelper.GetNormalizedPivot(acSprite);

        // TV
        Sprite tvSprite = world.TV;
        tv.sprite = tvSprite;
        tv.SetNativeSize();
        tv.rectTransform.pivot = SpriteHelper.GetNormalizedPivot(tvSprite);

        return false;
    }

    private bool ChangeToNight(BaseMessage msg)
    {
        ChangeToNightMessage message = (ChangeToNightMessage)msg;
        // The day image is made opaque first, so it sits under the fade even if an earlier fade
        // had hidden it.
        background.color = Color.white;

        Tween<Color>.Obtain()
            .SetStartValue(new Color(1, 1, 1, 0))
            .SetEndValue(Color.white)
            .SetDuration(message.duration)
            .SetAutoCleanup(true)
            .OnExecute((Color currentValue) =>
            {
                backgroundNight.color = currentValue;
            })
            .OnCompleted((TweenBase a) =>
            {
                // Hiding the day layer only after completion avoids a gap in which neither image
                // is visible.
                background.color = new Color(1, 1, 1, 0);
            }).Play();

        return false;
    }
}
