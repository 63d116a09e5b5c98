/*
 * Shows one scoreboard row. SetData copies a model's name, score and picture into the UI elements
 * assigned in the Inspector and hides the highlight background, which ActivatePlayerBG can turn
 * back on.
 */
using CustomScoreBoard;
using UnityEngine;
using UnityEngine.UI; 

public class ScoreBoardItemView : MonoBehaviour, IScoreBoardItem {
	public Image _Photo;
	public Text _Name;
	public Text Score;
	public IPlayerModel playerModel;
	public Text positionText;
	public GameObject playerBG;

	/// <summary>
	/// Explicit interface member, reachable only through an IScoreBoardItem reference. It exposes
	/// the Text component itself, not the name string.
	/// </summary>
	Text IScoreBoardItem.PlayerName {
		get {
			return this._Name;
		}
		set {
			_Name = value;
		}
	}

	public IPlayerModel PlayerModel {
		get {
			return this.playerModel;
		}
		set {
			this.playerModel = value;
		}
	}

	public Image PlayerPhoto {
		get {
			return _Photo;
		}
		set {
			_Photo = value;
		}
	}

	public void SetData(IPlayerModel model){
		this.playerModel = model;
		_Name.text = model.PlayerName;
		Score.text = model.Score.ToString();
		_Photo.sprite = model.PlayerPicture;
		playerBG.SetActive(false);
	}

	public void SetPosition(int position){
		positionText.text = position.ToString();
	}

	public void ActivatePlayerBG(){
		playerBG.SetActive(true);
	}
}
