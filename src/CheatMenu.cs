/*
 * Shows one of two cheat panels depending on whether a game is running, and gives UI buttons
 * handlers that forward to static Cheat calls with fixed amounts. Activate must be called before
 * the component is enabled; only then does OnEnable read the current game mode, subscribe to the
 * game's start event and, through OnStartGame, to the active mode's end event. OnStartGame and
 * OnEndGame set m_isInGame and call SwitchCheat to swap the panels.
 */
using UnityEngine;

using Mercury;
using Mercury.UI;

public class CheatMenu : MonoBehaviour
{
	public GameObject worldMapCheat		= null;
	public GameObject inGameCheat		= null;

	/// <summary>
	/// True while a game mode exists and has not reached GameOver; SwitchCheat shows inGameCheat
	/// when true and worldMapCheat otherwise.
	/// </summary>
	private bool m_isInGame 			= false;
	/// <summary>
	/// Set only by Activate; while false, OnEnable and OnDisable do nothing, so the menu never
	/// tracks game state.
	/// </summary>
	private bool m_isActivated 			= false;

	private void OnEnable() 
	{
		if (m_isActivated)
		{
			IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
			m_isInGame = (activeGameMode != null && activeGameMode.GameState != GameState.GameOver);
			SwitchCheat();

			MercuryGame.Instance.onStartGame += OnStartGame;
			if (m_isInGame)
			{
				// The start event already fired for a running game, so calling OnStartGame here
				// hooks that mode's end event.
				OnStartGame();
			}
		}
	}

	private void OnDisable()
	{
		if(m_isActivated && MercuryGame.Instance != null)
		{
			MercuryGame.Instance.onStartGame -= OnStartGame;
			IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
			if(activeGameMode != null)
				activeGameMode.onEnd -= OnEndGame;
		}
	}

	private void OnStartGame()
	{
		m_isInGame = true;
		SwitchCheat();

		IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
		// Removing before adding keeps a single subscription when OnStartGame runs twice for the
		// same mode, for example from OnEnable and then the event.
		activeGameMode.onEnd -= OnEndGame;
		activeGameMode.onEnd += OnEndGame;
	}

	private void OnEndGame(WinState state)
	{
		m_isInGame = false;
		SwitchCheat();
		
		IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
		activeGameMode.onEnd -= OnEndGame;
	}

	private void SwitchCheat()
	{
		worldMapCheat.SetActive(!m_isInGame);
		inGameCheat.SetActive(m_isInGame);
	}

	public void Activate()
	{
		m_isActivated = true;
	}

	public void AddMoney()
	{
		Cheat.AddMoney(1000);
	}

	public void SubMoney()
	{
		Cheat.SubMoney(1000);
	}

	public void AddGold()
	{
		Cheat.AddGold(10);
	}

	public void SubGold()
	{
		Cheat.SubGold(10);
	}

	public void FullStamina()
	{
		Cheat.FullStamina();
	}

	public void UnlockStages()
	{
		Cheat.UnlockAllStage();
	}

	public void FinishTutorials()
	{
		Cheat.FinishAllTutorial();
	}
	
	public void SimulateChapter1()
	{
		Cheat.SimulateChapter();
	}
	
	public void AutoServe()
	{
		Cheat.AutoServe();
	}
	
	public void InstantSkip()
	{
		Cheat.InstantSkip();
	}
	
	public void InstantWin()
	{
		Cheat.InstantWin();
	}

	public void InstantLose()
	{
		Cheat.InstantLose();
	}
}
