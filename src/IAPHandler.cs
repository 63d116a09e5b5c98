/*
 * Turns purchase requests from the messenger into IAPManager purchases and applies each successful
 * purchase to the save data. While enabled it listens for TriggerIAPPurchaseMessage and
 * IAPManager.OnPurchaseSuccess, and disabling removes both handlers. A completed purchase is
 * looked up by item id and handled by its tag: currency packs add gold or money, a VIP
 * subscription flags the matching VIP entry, and the superpack adds fixed amounts of both.
 */
using UnityEngine;
using System;
using Fentaza.IAP;
using Mercury.Event;

public class IAPHandler : MonoBehaviour
{

	void OnEnable ()
	{
	
		Messenger.Instance.Subscribe<TriggerIAPPurchaseMessage> (TriggerIAPPurchase);

		IAPManager.OnPurchaseSuccess += HandleOnPurchaseSuccess;

	}
	
	void OnDisable ()
	{
		// Messenger may already be gone when the object is disabled during teardown, so it is
		// checked before unsubscribing.
		if (Messenger.Instance != null) {
			Messenger.Instance.Unsubscribe<TriggerIAPPurchaseMessage> (TriggerIAPPurchase);
		}
			
	
		IAPManager.OnPurchaseSuccess -= HandleOnPurchaseSuccess;
	}

	void HandleOnPurchaseSuccess (string itemId)
	{
		IapItem item = IapItem.Get (itemId);

		// Tags are tested in this order with substring matches, so a tag containing both "gold"
		// and "money" is handled only as gold.
		if (item.Tag.Contains ("gold")) {
			SaveGame.gold += item.Amount;
			
			bool isFirstTime = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("firstBuyer", true);
			string key = Analytics.IapBuyCount.GoldBuyRepeatCount.ToString ();
			// The stored count is read before logging, so the first purchase logs 0 and then saves
			// 1.
			int repeatCount = ES2.Exists (key) == false ? 0 : ES2.Load<int> (key);
			AnalyticsManager.SendIapLog (item.Pid, 0, item.Amount, repeatCount);
			
			repeatCount++;
			ES2.Save<int> (repeatCount, key);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("firstBuyer", false);
		} else if (item.Tag.Contains ("money")) {
			
			SaveGame.money += item.Amount;
			
			bool isFirstTime = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("firstBuyer", true);
			string key = Analytics.IapBuyCount.MoneyBuyRepeatCount.ToString ();
			int repeatCount = ES2.Exists (key) == false ? 0 : ES2.Load<int> (key);
			AnalyticsManager.SendIapLog (item.Pid, item.Amount, 0, repeatCount);
			
			repeatCount++;
			ES2.Save<int> (repeatCount, key);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("firstBuyer", false);
		} else if (item.Tag.Contains ("vipSub")) {
			VIP[] listVip = VIP.GetAll ();

			for (int i = 0; i < listVip.Length; i++) {
				
				// Only the first VIP whose Pid equals the purchased item's Pid is marked
				// subscribed.
				if (item.Pid.Equals (listVip [i].Pid)) {

					listVip [i].SetSubscribeStatus (true);

					break;
				}
			}
				
		} else if (item.Tag.Contains ("superpack")) {
				
			int goldAmount = 3000;
			int moneyAmount = 3000000;
			
			SaveGame.gold += goldAmount;
			SaveGame.money += moneyAmount;
			
			bool isFirstTime = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool ("firstBuyer", true);
			string key = Analytics.IapBuyCount.SuperBuyRepeatCount.ToString ();
			int repeatCount = ES2.Exists (key) == false ? 0 : ES2.Load<int> (key);
			AnalyticsManager.SendIapLog (item.Pid, goldAmount, moneyAmount, repeatCount);
			
			repeatCount++;
			ES2.Save<int> (repeatCount, key);
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("firstBuyer", false);
				
		}
	}

	bool TriggerIAPPurchase (BaseMessage message)
	{
		TriggerIAPPurchaseMessage msg = (TriggerIAPPurchaseMessage)message;
		
		string itemId = msg.item.ItemID;
		
		IAPManager.Purchase (itemId);

		return false;
	}
}
