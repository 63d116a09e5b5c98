/*
 * Builds a dialog with two tabs, one listing special stages and one listing special-stage rewards,
 * from data fetched once in Start. Every stage gets an item whatever its validity, but the empty
 * label shows only when none of them is valid. Each reward item reports status changes back
 * through onStatusChange, and a running count of those reports drives a numbered notification
 * badge. While enabled, the window listens for the open-special-stage event and switches to the
 * stage tab when it fires.
 */
using UnityEngine;
using UnityEngine.UI;




public class SpecialStageUI : UIDialogWindow
{
	public Toggle SpecialStageTab;
	public Toggle SpecialRewardTab;
	public GameObject EmptyLabel;

	public GameObject SpecialStageWindow;
	public GameObject SpecialRewardWindow;

	public Transform SpecialStageRoot;
	public Transform SpecialRewardRoot;

	public SpecialStageItem specialStageTemplate;
	public SpecialRewardItem specialRewardTemplate;

	public GameObject rewardNotification;
	public Text rewardNotificationCounter;
	/// <summary>
	/// Net count of true minus false status reports from reward items; it is never reset, so two
	/// true reports followed by one false leave 1 and the badge shows "1".
	/// </summary>
	private int m_validRewardCount   = 0;   

	void OnEnable()
    {
		UIEvent.OpenSpecialStageE += OnMessageReceived;
	}

	void OnDisable()
    {
		UIEvent.OpenSpecialStageE -= OnMessageReceived;
	}

	void Start()
	{
		OnStart();
		InitializePanel();
	}

	protected override void OnMessageReceived()
	{
		base.OnMessageReceived();
		SpecialStageTab.isOn = true;
	}

    private void OnSpecialRewardStatusChange(bool status)
    {
        if (status)
        {
            m_validRewardCount++;
        }
        else
        {
            m_validRewardCount--;
        }

        if (m_validRewardCount > 0)
        {
            rewardNotification.SetActive(true);
            rewardNotificationCounter.text = m_validRewardCount.ToString();
        }
        else
        {
            rewardNotification.SetActive(false);
        }
    }

    private void InitializePanel()
    {
        SpecialStage[] list = SpecialStage.GetAll();
        int validCount = 0;

        for (int i = 0; i < list.Length; i++)
        {
            CreateSpecialStageItem(list[i]);

            if (list[i].IsValid)
            {
                validCount++;
            }
        }

        IReward[] rewards = Rewards.SpecialStageRewards;      
        for (int i = 0; i < rewards.Length; i++)
        {
            CreateSpecialRewardItem(rewards[i]);
        }

        // Invalid stages still get items, so this label can show above a list that is not empty.
        EmptyLabel.SetActive(validCount <= 0);
    }

    private void CreateSpecialStageItem(SpecialStage data)
    {
        SpecialStageItem box = Instantiate(specialStageTemplate) as SpecialStageItem;
		box.transform.SetParent(SpecialStageRoot);
		// SetParent keeps world scale by default, so local scale is reset here.
		box.transform.localScale = Vector3.one;

		box.SetData(data);
    }

    private void CreateSpecialRewardItem(IReward data)
    {
        SpecialRewardItem box = Instantiate(specialRewardTemplate) as SpecialRewardItem;
        box.transform.SetParent(SpecialRewardRoot);
		box.transform.localScale = Vector3.one;
        box.SetData(data);
        box.onStatusChange += OnSpecialRewardStatusChange;
    }

	public void OpenSpecialStage()
    {
		SpecialStageWindow.SetActive(true);
		SpecialRewardWindow.SetActive(false);
		
		for (int i = 0; i < SpecialStageRoot.childCount; i++)
        {
			SpecialStageRoot.GetChild(i).gameObject.SetActive(true);
		}
	}

	public void OpenSpecialReward()
    {
		SpecialStageWindow.SetActive(false);
		SpecialRewardWindow.SetActive(true);
		
		for (int i = 0; i < SpecialRewardRoot.childCount; i++)
        {
			SpecialRewardRoot.GetChild(i).gameObject.SetActive(true);
		}
	}   
}
