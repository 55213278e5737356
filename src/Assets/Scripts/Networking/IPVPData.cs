/*
 * Holds PVP state filled from server data: all rankings, the player's and enemy's rankings,
 * possible matches, the enemy player, rewards, avatar URLs, and results and Elo values from the
 * latest battle. Setters take arrays of ModelPVP and getters return lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario{
public interface IPVPData 
{
		ModelPVP prevTournamentRewards { set; get; }

		string currentEnemyName { set; get; }

		void SetRankingFromServer (ModelPVP[] game); 
		List<ModelPVP> GetRankings ();


		void SetOwnRankingFromServer (ModelPVP game);
		void SetEnemyRankingFromServer (ModelPVP game);
		ModelPVP GetOwnRanking ();

		ModelPVP GetEnemyRanking ();


		void SetPossibleMathesFromServer (ModelPVP[] game);
		List<ModelPVP> GetPossibleMatches ();


		void SetEnemyPlayer (IPlayer newEnemyPlayer);
		IPlayer GetEnemyAsPlayer ();
		/// <summary>
		/// The same enemy can be read either as an IPlayer or as an EnemyDefense.
		/// </summary>
		EnemyDefense GetEnemyPlayer ();


		/// <summary>
		/// Avatar URLs for possible matches and rankings are set by list index.
		/// </summary>
		void SetAvatarsForPossibleMatchesURL (int index, string newURL);
		void SetAvatarsForRankingsURL (int index, string newURL);
		void SetAvatarsForEnemyURL (string newURL);

		List<ModelPVP> GetRewards ();
		void SetRewards (ModelPVP[] game);
		void SetOwnAvatar (string url);
		string GetMatchesURL (int index);

		ModelPVP SearchSpecificPlayer (string name);

		/// <summary>
		/// prevEnemyElo, prevPlayerElo and prevBattleEloDelta keep the rating values tied to the
		/// previous battle.
		/// </summary>
		int prevEnemyElo { set; get; }

		int prevPlayerElo { set; get; }


		ModelPVP playerLatestBattleResult { set; get; }
		ModelPVP enemyLatestBattleResult { set; get; }

		int prevBattleEloDelta { set; get; }
}
}
