/*
 * Holds one scoreboard player's id, name, score, photo key and sprite. One constructor randomises
 * the id and score to suit a stage; the other takes every value as given.
 */
using UnityEngine;

namespace CustomScoreBoard{
	public class MockScoreBoardPlayerModel : IPlayerModel {

		private string id = string.Empty;
		private int score;
		private string playerName;
		private Sprite playerPicture;
		private string photoURL;

		public MockScoreBoardPlayerModel(IStage stage, string playername, string photoURL){
			this.playerName = playername;
			this.photoURL = photoURL;

			id = Random.Range(1000, 5000).ToString();

			// Each star threshold is cast to int and then divided by 100. For example, Star1 1250
			// and Star3 3000 give 12 and 30, so the first term is 1200 to 3000 and the second
			// subtracts 10 to 50, giving scores from 1150 to 2990.
			int min = (int)stage.Star1/100;
			int max = (int)stage.Star3/100;
			score = ((Random.Range(min, max + 1) * 100)) + (Random.Range(-5, 0)*10); 
			playerPicture = null;
		}

		public MockScoreBoardPlayerModel(string id, int score, string playerName, string photoURL){
			this.id = id;
			this.score = score;
			this.playerName = playerName;
			this.photoURL = photoURL;
		}

		public string ID{ 
			get{ 
				return this.id; 
			} 
		}

		public int Score{ 
			get{ 
				return this.score; 
			} 
		}

		public string PlayerName{ 
			get{ 
				return this.playerName; 
			}
		}

		public Sprite PlayerPicture{ 
			get{ 
				return this.playerPicture; 
			} 
			set{
				this.playerPicture = value;
			}
		}

		public string PhotoURL{ 
			get{ 
				return this.photoURL; 
			} 
		}
			
	}
}
