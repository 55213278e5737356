/*
 * Requests player-versus-player data from the server. It covers rankings, the player's own rank,
 * possible matches, the enemy player, rewards and reward application, ranking updates after a
 * fight, and whether PVP is running. Each request returns void and takes a callback, so results
 * come back through the callback and not as a return value.
 */
using UnityEngine;

using AssemblyCSharp;

namespace zalsario{
public interface INetworkingPVP
{
		void OnAwake ();

		void OnStart ();

		void GetRankingsFromServer (IPlayer player, NetworkingBackendCallback.ResultHandler callback); 

		void GetOwnRankFromServer (IPlayer player, NetworkingBackendCallback.ResultHandler callback);

		void GetPossibleMatchesFromServer (IPlayer player, NetworkingBackendCallback.ResultHandler callback); 

		void GetEnemyPlayer (string enemyPlayerName, NetworkingStorageCallback.ResultHandler callback);

		void GetPVPRewards (string rewardsType, NetworkingStorageCallback.ResultHandler callback);

		/// <summary>
		/// UpdateRankings takes the win or loss result and is the one request here that reports
		/// back through a PVPResultCallback.
		/// </summary>
		void UpdateRankings (string playerName, string enemyName, bool isWon, PVPResultCallback callback);

		void GetApplyPVPRewards (IPlayer player, NetworkingBackendCallback.ResultHandler callback);

		void IsPVPRunning (NetworkingStorageCallback.ResultHandler callback);

		void GetEnemyFromServer (IPlayer player, NetworkingBackendCallback.ResultHandler callback);

}
}
