/*
 * Builds a fixed roster of eleven sample players for a stage, spawns one prefab instance per
 * player and binds each instance's IScoreBoardItem to its model, then assigns photos from sprites
 * under Resources. PrepareForNewConstruct must run first, because it creates the list that
 * ConstructScoreBoardData appends to. GetData returns that list after it has been sorted by score.
 * The completion callback receives the spawned objects before their photos are set, and the photos
 * are then assigned in the same call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CustomScoreBoard{
	public class MockScoreBoardBuilder : IScoreBoardBuilder {

		/// <summary>
		/// Null until PrepareForNewConstruct runs. Each construct appends to it, so constructing
		/// twice without preparing again leaves 22 entries.
		/// </summary>
		List<IPlayerModel> playerModels;
		public List<IPlayerModel> GetData() {
			return this.playerModels;
		}

		public MockScoreBoardBuilder(){
			
		}

		public void PrepareForNewConstruct(){
			this.playerModels = new List<IPlayerModel>();
		}

		public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> OnContructCompleteCallback){
			var listGO = new List<GameObject>();
			var listIScoreBoardItem = new List<IScoreBoardItem>();


			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Kelan", "photo_chara00"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Maro", "photo_chara01"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Tessa", "photo_chara02"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Rudo", "photo_chara03"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Venna", "photo_chara04"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Oskar", "photo_chara05"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Lumi", "photo_chara06"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Pera", "photo_chara07"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Zadie", "photo_chara08"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Corvin", "photo_chara09"));
			playerModels.Add(new MockScoreBoardPlayerModel(stage, "Nela", "photo_chara10"));

			foreach(IPlayerModel m in playerModels){
				GameObject go = GameObject.Instantiate(prefab) as GameObject;
				IScoreBoardItem item = go.GetSafeInterface<IScoreBoardItem>();
				item.SetData(m);
				listIScoreBoardItem.Add(item);
				listGO.Add(go);
			}

			// Exchange sort into ascending score order: for example, scores 2400, 1800, 2100 end
			// as 1800, 2100, 2400. Only playerModels is reordered; listGO and listIScoreBoardItem
			// keep creation order.
			for(int j = 0; j < playerModels.Count-1; j++){
				for(int k = j + 1; k < playerModels.Count; k++){
					if(playerModels[j].Score > playerModels[k].Score){
						IPlayerModel temp = playerModels[j];
						playerModels[j] = playerModels[k];
						playerModels[k] = temp;
					}
				}
			}

			if(OnContructCompleteCallback != null){
				OnContructCompleteCallback(listGO);
			}


			// Dummy Photo Construct
			ConstructPhotoData(listIScoreBoardItem, null);

		}

		public void ConstructPhotoData(List<IScoreBoardItem> items, Action OnContructCompleteCallback){
			// Each item's PhotoURL is matched against the names of the sprites in this folder, and
			// an item with no match gets a null sprite.
			Sprite[] sprites = Resources.LoadAll<Sprite>("DummyPlayer/Image/photo");
			foreach(IScoreBoardItem item in items){
				item.PlayerPhoto.sprite = GetSprites(sprites, item.PlayerModel.PhotoURL);
			}

			Debug.Log("Photo loaded");

			if(OnContructCompleteCallback != null){
				OnContructCompleteCallback();
			}

		}

		/// <summary>
		/// Linear search that returns the first sprite whose name equals name exactly, or null if
		/// none does.
		/// </summary>
		private Sprite GetSprites(Sprite[] sprite, string name){
			for(int i = 0; i < sprite.Length; i++){
				if(sprite[i].name == name){
					return sprite[i];
				}
			}

			return null;
		}
	}
}
