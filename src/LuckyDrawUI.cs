/*
 * Runs a three-chest lucky draw. Opening the dialog sets all three chest animators to Close.
 * Picking a chest claims the lucky-draw reward, shows its icon and amount on that chest only, and
 * plays its open animation. Input is blocked by disabling the current EventSystem for openDuration
 * seconds, after which input is turned back on and the dialog closes.
 */
using Mercury.Event;
using Mercury.Helper;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class LuckyDrawUI : UIDialogWindow
{
  public Image contentL;
  public Image contentM;
  public Image contentR;

  public Text amountL;
  public Text amountM;
  public Text amountR;

  public Animator animatorL;
  public Animator animatorM;
  public Animator animatorR;

  public Sprite[] icons;
  public float openDuration;

  private IReward m_result;
  private EventSystem m_eventSystem;

  private void OnEnable()
  {
    UIEvent.OpenLuckyDrawDialogE += OnMessageReceived;
  }

  private void OnDisable()
  {
    UIEvent.OpenLuckyDrawDialogE -= OnMessageReceived;
  }

  #region UIDialogWindow Implementation

  protected override void OnMessageReceived()
  {
    animatorL.SetTrigger("Close");
    animatorM.SetTrigger("Close");
    animatorR.SetTrigger("Close");
    base.OnMessageReceived();
  }

  #endregion

  private void Choose(Image chosen, Text chosenAmount, Animator chosenAnimator)
  {
    var luckyDraw = (RandomReward)Rewards.LuckyDraw;
    // If the claim fails, nothing changes and the press does nothing.
    if (luckyDraw.Claim(false))
    {
      m_result = luckyDraw.ClaimedReward;
      // Finds the claimed reward's position in Rewards to pick the sprite, so icons must be in the
      // same order. If nothing matches, index stays 0 and the first icon is shown.
      int index = 0;
      for (int i = 0; i < luckyDraw.Rewards.Length; ++i)
      {
        if (m_result == luckyDraw.Rewards[i])
        {
          index = i;
          break;
        }
      }
      chosen.sprite = icons[index];
      chosen.SetNativeSize();
      chosenAmount.text = m_result.Amount.ToString();
      chosenAnimator.SetTrigger("Open");
      AudioController.Play("sfx_open_chest");
          
      // Takes the EventSystem only when none is held, so a second pick during the wait doesn't
      // capture it again.
      if (m_eventSystem == null &&
          EventSystem.current != null)
      {
        m_eventSystem = EventSystem.current;
        m_eventSystem.enabled = false;
      }
      
      CoroutineManager.WaitAndDo(openDuration, ()=>
      {
        if (m_eventSystem != null)
        {
          m_eventSystem.enabled = true;
          m_eventSystem = null;
        }
        Deactivate();
      });
    }
  }

  public void ChooseL()
  {
    Choose(contentL, amountL, animatorL);
  }

  public void ChooseM()
  {
    Choose(contentM, amountM, animatorM);
  }

  public void ChooseR()
  {
    Choose(contentR, amountR, animatorR);
  }
}
