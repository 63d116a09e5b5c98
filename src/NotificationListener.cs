/*
 * Shows a marker, an optional counter and a looping scale pulse for notifications of the chosen
 * types. Awake hides the marker, combines the types into one flag value and registers with
 * NotificationCenter. UpdateNotification takes an active state and a count, then starts or stops
 * one reused tween. OnDestroy unregisters and releases that tween.
 */
using DaikonForge.Tween;
using UnityEngine;
using UnityEngine.UI;

using NotificationType = NotificationCenter.NotificationType;

public class NotificationListener : MonoBehaviour {
    public NotificationType[] eventToListen;
    public GameObject NotificationMarker;
    public GameObject AnimationTarget;
    public Text NotificationCounter;

    Tween<Vector3> animationTween;

    public float startScale = 1f;
    public float endScale = 1.1f;

    void Awake(){
        NotificationMarker.SetActive(false);
        // Starts from None and ORs each chosen type in, so one registration covers all of them; an
        // empty array registers None.
        NotificationType list = NotificationType.None;
        foreach (var item in eventToListen) {
            list |= item;
        }
        NotificationCenter.RegisterNotification (this, list);
    }

    /// <summary>
    /// The counter text is updated even when inactive, but its object is then hidden, so the marker
    /// and the counter always share the same visibility.
    /// </summary>
    public void UpdateNotification(bool active, int counter){
        NotificationMarker.SetActive (active);
        if (NotificationCounter != null) {
            NotificationCounter.text = counter.ToString ();
            NotificationCounter.gameObject.SetActive (active);
        }
        if(active){
            DoAnimation();
        }else{
            StopAnimation();
        }
    }

    void StopAnimation(){
        if(animationTween != null){
            animationTween.Stop();
        }
    }

    /// <summary>
    /// Clearing the field after Release means a later DoAnimation would build a fresh tween rather
    /// than reuse the released one.
    /// </summary>
    void OnDestroy(){
        NotificationCenter.UnregisterNotification (this);
        if(animationTween != null){
            animationTween.Release();
            animationTween = null;
        }
    }

    /// <summary>
    /// The tween is built only once. Auto-cleanup is off, so Stop keeps it for the next Play, and
    /// time-scale independence keeps it pulsing when Time.timeScale is zero.
    /// </summary>
    void DoAnimation(){
        if(animationTween == null){
            animationTween = AnimationTarget.transform.TweenScale()
                .SetStartValue(new Vector3(startScale, startScale, 1f))
                .SetEndValue(new Vector3(endScale, endScale, 1f))
                .SetDuration(1.5f)
                .SetEasing(TweenEasingFunctions.Punch)
                .SetLoopType(TweenLoopType.Loop)
                .SetAutoCleanup(false)
                .SetUpdateType(TweenUpdateType.TimeScaleIndependent);
        }
        animationTween.Play();
    }
}
