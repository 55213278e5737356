/*
 * Keeps the client's PVP state: its own and the enemy's ranking entries, the leaderboard, today's
 * possible matches, the rewards table and the enemy chosen for battle. Server entries for rankings
 * and matches are copied into fresh ModelPVP objects, but only name, elo, rank and gem reward are
 * carried over. SetEnemyPlayer must run before GetEnemyPlayer or SetAvatarsForEnemyURL, since both
 * read the EnemyDefense it builds. Match avatar URLs are also written to PlayerPrefs by index so
 * GetMatchesURL can read them back later.
 */
using UnityEngine;
using System.Collections.Generic;
using zalsario;

namespace zalsario {
	public class PVPData : IPVPData {
		private ModelPVP ownRank = new ModelPVP();

		private ModelPVP enemyRank = new ModelPVP();
		private List<ModelPVP> ranking = new List<ModelPVP>();
		private List<ModelPVP> possibleMatches = new List<ModelPVP>();
		/// <summary>
		/// Filled with the same ModelPVP objects as possibleMatches, so an avatar set through
		/// either list shows in both; GetPossibleMatches hands out this list.
		/// </summary>
		private List<ModelPVP> todayPossibleMatches = new List<ModelPVP>();
		private List<ModelPVP> rewardsTable = new List<ModelPVP>();
		
		/// <summary>
		/// Stays null until SetEnemyPlayer runs.
		/// </summary>
		private EnemyDefense waitingEnemy ;

		public IPlayer enemyPlayer = new Player();

		/// <summary>
		/// The previous Tournament's Rankings
		/// </summary>
		public ModelPVP prevTournamentRewards 
		{		
			get;
			set;
		}

		//add enemy name
		public string currentEnemyName {
			get;
			set;
		}

		//add prev player/enemy elo rating
		public int prevPlayerElo{
			get;
			set;
		}

		public int prevEnemyElo{
			get;
			set;
		}

		//notification data
		public ModelPVP playerLatestBattleResult {
			get;
			set;
		}

		public ModelPVP enemyLatestBattleResult {
			get;
			set;
		}

		public int prevBattleEloDelta{
			get;
			set;
		}

		//------------------- Set existing ownRank's elo rating-----------------------//
		public void SetOwnRankingFromServer(ModelPVP game)
		{
			// Only these four fields are overwritten, so avatarURL and the other reward fields
			// keep whatever values they had before.
			ownRank.playerName = game.playerName;
			ownRank.eloRating = game.eloRating;
			ownRank.rank = game.rank;
			ownRank.gemRewards = game.gemRewards;

			GetOwnRanking();
		}

		public void SetEnemyRankingFromServer(ModelPVP game)
		{
			enemyRank.playerName = game.playerName;
			enemyRank.eloRating = game.eloRating;
			enemyRank.rank = game.rank;
			enemyRank.gemRewards = game.gemRewards;
			GetEnemyRanking();
		}

		public ModelPVP GetEnemyRanking ()
		{
			return enemyRank;
		}

		public ModelPVP GetOwnRanking ()
		{
			return ownRank;
		}

		/// <summary>
		/// Sets the ranking from the server.
		/// </summary>
		/// <returns>The ranking from server.</returns>
		/// <param name="game">Game.</param>
		public void SetRankingFromServer (ModelPVP[] game)
		{
			// A new list replaces the old one, so avatar URLs set by index on the previous list
			// are not carried over.
			ranking = new List<ModelPVP>();
			for (int i = 0; i < game.Length; i++) 
			{
				ModelPVP temp = new ModelPVP();
				temp.playerName = game[i].playerName;
				temp.eloRating = game[i].eloRating;
				temp.rank = game[i].rank;
				temp.gemRewards = game[i].gemRewards;
				ranking.Add(temp);
			}
		}

		public List<ModelPVP> GetRankings ()
		{
			return ranking;
		}

		public void SetPossibleMathesFromServer (ModelPVP[] game)
		{
			// Cleared rather than replaced, so a list obtained earlier from GetPossibleMatches is
			// the same object and sees the new entries.
			possibleMatches.Clear();
			todayPossibleMatches.Clear();
			for (int i =0; i < game.Length; i++)
			{
				ModelPVP temp = new ModelPVP();
				temp.playerName = game[i].playerName;
				temp.eloRating = game[i].eloRating;
				temp.rank = game[i].rank;
				temp.gemRewards = game[i].gemRewards;
				possibleMatches.Add(temp);
				todayPossibleMatches.Add(temp);
			}
		}

		public void SetAvatarsForPossibleMatchesURL (int index, string newURL)
		{
			// The chained assignment sets the same object through both lists, and index must be
			// within range in each. The URL is stored under the key plus index; index 2 gives
			// "CurrentPvpAvatarURL2".
			todayPossibleMatches [index].avatarURL = possibleMatches [index].avatarURL = newURL;
			PlayerPrefs.SetString("CurrentPvpAvatarURL" + index, possibleMatches [index].avatarURL);
		}

		public void SetAvatarsForRankingsURL (int index, string newURL)
		{
			ranking [index].avatarURL = newURL;
		}

		public void SetAvatarsForEnemyURL (string newURL)
		{
			waitingEnemy.avatarURL = newURL;
		}

		public List<ModelPVP> GetPossibleMatches ()
		{
			return todayPossibleMatches;
		}

		public void SetEnemyPlayer (IPlayer newEnemyPlayer)
		{
			enemyPlayer = newEnemyPlayer;
			waitingEnemy = new EnemyDefense();

			waitingEnemy.name = enemyPlayer.playerName;

			//extract elo rating for this player
			waitingEnemy.eloRating = enemyPlayer.eloRating;

			Debug.Log(waitingEnemy.eloRating);

			waitingEnemy.critters = new List<ICritter>();
			for (int i = 0; i < newEnemyPlayer.defenseCritters.Length; i++ ) 
			{
				// A zero slot in defenseCritters is skipped, and each nonzero value is looked up
				// as a critter ID.
				if( enemyPlayer.defenseCritters[i] != 0 )
				{
					waitingEnemy.critters.Add( enemyPlayer.GetCritterByID(enemyPlayer.defenseCritters[i]));
				}
			}

			// With no defenders, the first reserve critters are used, capped at three: a player
			// with 2 critters sends 2, one with 5 sends 3.
			if( waitingEnemy.critters.Count <= 0)
			{
				//use the critters in the reserve instead
				int totalCritters = enemyPlayer.critters.Length;
				int maxCrittersAllowed = 3;

				if(totalCritters < maxCrittersAllowed)
				{
					maxCrittersAllowed = totalCritters;
				}

				for( int i = 0; i < maxCrittersAllowed; ++i)
				{
					waitingEnemy.critters.Add( (ICritter) enemyPlayer.critters[i]);
				}
			}	    
		}

		public EnemyDefense GetEnemyPlayer ()
		{
			Debug.Log("ENEMY: " + waitingEnemy.name);
			for(int ctr = 0; ctr < waitingEnemy.critters.Count; ++ctr)
			{
				Debug.Log("critter # " + ctr + waitingEnemy.critters[ctr].name);
			}
			return waitingEnemy;
		}

		public List<ModelPVP> GetRewards ()
		{
			return rewardsTable;
		}

		public void SetRewards (ModelPVP[] game)
		{
			// Unlike the ranking setters, the given objects are stored as they are, not copied.
			rewardsTable.Clear ();
			for (int i = 0; i < game.Length; i++) 
			{
				rewardsTable.Add (game[i]);
			}
		}

		public void SetOwnAvatar (string url)
		{
			ownRank.avatarURL = url;
		}

		public ModelPVP SearchSpecificPlayer (string name)
		{
			for (int i = 0; i < ranking.Count; i++) 
			{
				// Returns the first entry whose name matches exactly, or null when none does.
				if(name == ranking[i].playerName)
				{
					return ranking[i];
				}
			}
			return null;
		}

		public string GetMatchesURL (int index)
		{
			// Stays empty when no URL was stored for this index.
			string avatarURL = string.Empty;
			if( PlayerPrefs.HasKey("CurrentPvpAvatarURL" + index))
			{
				avatarURL = PlayerPrefs.GetString("CurrentPvpAvatarURL" + index);
			}
			return avatarURL;
		}

		public IPlayer GetEnemyAsPlayer ()
		{
			return enemyPlayer;
		}

	}
}
