/*
 * Plays a slide-in, hold and slide-out animation of an image when a bound integer drops from a
 * positive value to zero. Bind compares the value read from UIContext with the one kept from its
 * previous call. Animate chains two position tweens around a delay in a group that shows the image
 * and plays a sound on start, then hides it on completion.
 */
using UnityEngine;
using UnityEngine.UI;

using Mercury.UI;

using DaikonForge.Tween;

public class LastOrderBinder : UIBinder
{
  public Image target;

  public float inDuration;
  public float stayDuration;
  public float outDuration;

  public Vector2 start;
  public Vector2 stay;
  public Vector2 end;

  public string sfx;

  int m_last;

  void Awake()
  {
    target.gameObject.SetActive(false);
  }

  void Animate()
  {
    var tweenIn = Tween<Vector2>.Obtain().SetStartValue(start).SetEndValue(stay).SetDuration(inDuration).SetAutoCleanup(true)
      .SetEasing(TweenEasingFunctions.EaseOutBack)
      .OnExecute(currentValue => 
        {
           target.rectTransform.anchoredPosition = currentValue;
        });

    var tweenOut = Tween<Vector2>.Obtain().SetStartValue(stay).SetEndValue(end).SetDuration(outDuration).SetAutoCleanup(true)
      .SetEasing(TweenEasingFunctions.EaseInBack)
      .OnExecute(currentValue => 
        {
           target.rectTransform.anchoredPosition = currentValue;
        });

      TweenGroup.Obtain()
        .AppendTween(tweenIn)
        .AppendDelay(stayDuration)
        .AppendTween(tweenOut)
        .SetAutoCleanup(true)
        .OnStarted(delegate(TweenBase t) { target.gameObject.SetActive(true); AudioController.Play(sfx); } )
        .OnCompleted(delegate(TweenBase t) { target.gameObject.SetActive(false); } )
        .Play();
  }

  public override void Bind()
  {
    var orders = UIContext.Get<int>(key);

    // For example, 3 then 0 animates, but 0 then 0 does not; since m_last starts at 0, a first
    // Bind never animates.
    if(orders == 0 && m_last > 0)
    {
      Animate();
    }

    m_last = orders;
  }
}
