/*
 * Debug helpers that change save data and the running game directly: they adjust money, gold and
 * stamina, unlock content, mark whole chapters finished with upgrades bought, and resolve the
 * current customer or game. Chapter simulation turns auto-save off while it writes many values and
 * saves once at the end. The customer helpers act on the first active entry in
 * CustomerBehavior.customerList. The win and lose helpers reach non-public members of the active
 * game mode through reflection, so they depend on those member names existing on its concrete
 * type.
 */
using System.Collections.Generic;
using System.Reflection;
using Mercury.Event;

public static class Cheat {
	public static void AddMoney(int amount = 1000) {
		SaveGame.money += amount;
	}

	public static void SubMoney(int amount = 1000) {
		SaveGame.money -= amount;
	}

	public static void AddGold(int amount = 10) {
		SaveGame.gold += amount;
	}

	public static void SubGold(int amount = 10) {
		SaveGame.gold -= amount;
	}

	public static void FullStamina() {
		// Adds exactly the missing amount to reach the maximum; for example, stamina 3 of 5 adds
		// 2.
		SaveGame.AddStamina(SaveGame.maxStamina - SaveGame.stamina);
	}

	public static void UnlockAllStage() {
		// Gives a score of 1 to the ids stage_0 through stage_59, then unlocks every world, recipe
		// book and photo book.
		for (int i = 0; i < 60; i++) {
			SaveGame.SetStageScore("stage_" + i, 1);
		}

		foreach (World world in World.GetAll()) {
			world.StartUnlock();
		}

		foreach (RecipeBook rb in RecipeBook.GetAll()) {
			rb.Unlock();
		}

		foreach (PhotoBook pb in PhotoBook.GetAll()) {
			pb.Unlock();
		}
	}

	public static void FinishAllTutorial() {
		foreach (TutorialGroup module in TutorialController.Instance.modules) {
			module.EndTutorial();
			module.CloseGroup();
		}
	}

	/// <summary>
	/// Finds the first world whose last stage still has no score and simulates only that world.
	/// </summary>
	public static void SimulateChapter() {
		World[] worlds = World.GetAll();
		for (int i = 0; i < worlds.Length; i++) {
			List<Stage> stages = worlds[i].GetStages();
			Stage finalStage = stages[stages.Count - 1];
			if (finalStage.Score <= 0) {
				SimulateChapter(worlds[i]);
				break;
			}
		}
	}

	public static void SimulateChapter1() {
		SimulateChapter(World.Get("world_0"));
	}

	public static void SimulateChapter2() {
		SimulateChapter(World.Get("world_1"));
	}

	public static void SimulateChapter(World world) {
		if (!world.Status && world.CanUnlock) {
			// A locked world that can be unlocked is bought with a temporary huge balance; money
			// is then set to 0, not restored.
			SaveGame.autoSave = false;
			SaveGame.money = 1000000000;
			world.Buy();
			SaveGame.money = 0;
		}

		List<Stage> stages = world.GetStages();
		SaveGame.autoSave = false;
		for (int i = 0; i < stages.Count; i++) {
			Stage stage = stages[i];
			// Each stage gets its three-star score, and all three of its star rewards are claimed.
			SaveGame.SetStageScore(stage.Id, (int)stage.Star3);
			Rewards.StarRewards[stage.Id][0].Claim(false);
			Rewards.StarRewards[stage.Id][1].Claim(false);
			Rewards.StarRewards[stage.Id][2].Claim(false);

			foreach (ICollectionBook book in stage.BookToUnlock) {
				book.Unlock();
			}
			// The last stage finishes the chapter: three upgrades each for patience, bonus and
			// bonus time, plus three for each ingredient valid in that stage's order slots. All of
			// these are paid from a temporary balance that is set to 0 afterwards.
			if (i == stages.Count - 1) {
				// upgrade world upgradables
				SaveGame.money = 1000000000;
				world.GetPatienceUpgrade().Upgrade();
				world.GetPatienceUpgrade().Upgrade();
				world.GetPatienceUpgrade().Upgrade();
				world.GetBonusUpgrade().Upgrade();
				world.GetBonusUpgrade().Upgrade();
				world.GetBonusUpgrade().Upgrade();
				world.GetBonusTimeUpgrade().Upgrade();
				world.GetBonusTimeUpgrade().Upgrade();
				world.GetBonusTimeUpgrade().Upgrade();

				// upgrade related ingredient upgradables
				IIngredientSlot[] slots = stage.OrderTemplate.IngredientSlots;
				foreach (IIngredientSlot slot in slots) {
					foreach (Ingredient ing in slot.ValidIngredients) {
						ing.Upgrade();
						ing.Upgrade();
						ing.Upgrade();
					}
				}
				SaveGame.money = 0;

				// generate next chapter
				IStage nextStage = stage.NextStage;
				// The next world is started only when the final stage links to a stage that has a
				// world.
				if (nextStage != null && nextStage.World != null) {
					nextStage.World.StartUnlock();
				}
			}
		}
		// Auto-save stays off for the whole loop, and one explicit Save writes every change.
		SaveGame.autoSave = true;
		SaveGame.Save();
	}

	public static void AutoServe() {
		CustomerBehavior clone;

		LinkedList<CustomerBehavior>.Enumerator e = CustomerBehavior.customerList.GetEnumerator();
		while (e.MoveNext()) {
			clone = e.Current;
			// Only the first active customer is handled: the ingredients are cleared, each
			// ingredient of its order is put in by message, and a submit for that customer is
			// queued.
			if (clone.gameObject.activeInHierarchy) {
				// Clear ingredient first
				Messenger.Instance.TriggerMessage(ClearIngredientMessage.Instance);

				// Fill it
				IOrder order = clone.Order;
				// A customer without an order is skipped, and the loop goes on to the next active
				// one.
				if (order == null) {
					continue;
				}
				foreach (IIngredientSlot slot in order.IngredientSlots) {
					foreach (IIngredient ing in slot.Content) {
						PutIngredientMessage putIngredientMessage = PutIngredientMessage.Obtain();
						putIngredientMessage.ingredientId = ing.Id;
						Messenger.Instance.TriggerMessage(putIngredientMessage);
					}
				}

				// Serve it
				SubmitOrderMessage submitOrderMessage = SubmitOrderMessage.Obtain();
				submitOrderMessage.targetToServe = clone;
				Messenger.Instance.QueueMessage(submitOrderMessage);

				// Done
				break;
			}
		}

	}

	public static void InstantSkip() {
		CustomerBehavior clone;
		LinkedList<CustomerBehavior>.Enumerator e = CustomerBehavior.customerList.GetEnumerator();
		while (e.MoveNext()) {
			clone = e.Current;
			if (clone.gameObject.activeInHierarchy) {
				clone.GoAway();
				break;
			}
		}
	}

	public static void InstantWin() {
		Mercury.IGameMode gm = Mercury.MercuryGame.Instance.ActiveGameMode;
		// Does nothing once the game is over.
		if (gm.GameState != Mercury.GameState.GameOver) {
			System.Type gmType = gm.GetType();

			// Sets WinState to Win, copies the non-public m_highestGoal field into the non-public
			// _Money property, then ends the game.
			gmType.GetProperty("WinState").SetValue(gm, Mercury.WinState.Win, null);

			FieldInfo highestGoalField = gmType.GetField("m_highestGoal", BindingFlags.Instance | BindingFlags.NonPublic);
			gmType.GetProperty("_Money", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gm, highestGoalField.GetValue(gm), null);

			gm.EndGame();
		}
	}

	public static void InstantLose() {
		Mercury.IGameMode gm = Mercury.MercuryGame.Instance.ActiveGameMode;
		if (gm.GameState != Mercury.GameState.GameOver) {
			System.Type gmType = gm.GetType();
			gmType.GetProperty("WinState").SetValue(gm, Mercury.WinState.Lose, null);
			// Sets WinState to Lose, then calls the non-public WaitForRevive instead of EndGame.
			gmType.GetMethod("WaitForRevive", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gm, null);
		}
	}
}
