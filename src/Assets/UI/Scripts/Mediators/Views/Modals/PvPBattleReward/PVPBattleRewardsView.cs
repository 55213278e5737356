/*
 * Shows the PvP result screen for both sides. Init reads both players' latest battle results and
 * writes their names, ratings and rating changes. It then sets the win or loss texts and starts a
 * coroutine that reveals the win and failed markers half a second later. The Next button
 * dispatches clickNext for the mediator to handle.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using System.Collections.Generic;

namespace zalsario
{
	public class PVPBattleRewardsView : View
	{
		public Signal clickNext = new Signal();

		public UILabel leftName;
		public UILabel leftRanking;
		public UILabel leftBattleResult;
		public UILabel leftReward;
		public GameObject leftRewardType;
		public UILabel rightName;
		public UILabel rightRanking;
		public UILabel rightBattleResult;
		public UILabel rightReward;
		public GameObject rightRewardType;

		public UILabel isPlayerWin;
		public GameObject leftWin;
		public GameObject rightWin;
		public GameObject leftFailed;
		public GameObject rightFailed;

		/// <summary>
		/// Set from the winner flag; true means the player on the left won.
		/// </summary>
		private bool isLeftWin;

		[Inject]
		public IBattleConfig battleConfig{ get; set;}

		[Inject]
		public IPlayer player {get;set;}

		[Inject]
		public IBattleRewardsManagerNew battleRewardsManager{get;set;}

		[Inject]
		public IPVPData _pvpData{get;set;}

		private int enemyLatestRank;
		private int enemyRankDiff;

		private int playerLatestRank;
		private int playerRankDiff;

		public void Init(IPVPData pvpData, bool winner)
		{
			isLeftWin = winner;
			enemyLatestRank = (int)pvpData.enemyLatestBattleResult.eloRating;
			playerLatestRank = (int)pvpData.playerLatestBattleResult.eloRating;

			ModelPVP enemy  = pvpData.enemyLatestBattleResult;;
			ModelPVP player = pvpData.playerLatestBattleResult;;

			leftName.text = player.playerName;
			rightName.text = enemy.playerName;

			// The enemy's change is the player's delta negated. A delta of 12 shows the player "(+
			// 12)" and the enemy "(- 12)". A delta of zero falls to the else branches and shows
			// "(- 0)".
			enemyRankDiff = pvpData.prevBattleEloDelta * -1;
			if (enemyRankDiff > 0) {
				rightRanking.text = (int)enemy.eloRating + "[-][00ff00] (+ " + enemyRankDiff + ")";
			}
			else {
				rightRanking.text = (int)enemy.eloRating + "[-][ff0000] (- " + Mathf.Abs(enemyRankDiff) + ")";
			}

			playerRankDiff = pvpData.prevBattleEloDelta;
			if (playerRankDiff > 0) {
				leftRanking.text = (int)player.eloRating + "[-][00ff00] (+ " + playerRankDiff + ")";
			} else {
				leftRanking.text = (int)player.eloRating + "[-][ff0000] (- " + Mathf.Abs(playerRankDiff) + ")";
			}

			// Only the branch where the player wins fills leftReward, with the configured ruby
			// reward. The loss branch hides the reward label and its icon instead.
			if(isLeftWin)
			{
				rightBattleResult.text = "DEFENSE FAILED!";
				// The coroutine is started by name, so this string must match the method LeftWin.
				StartCoroutine("LeftWin");

				leftReward.text = battleConfig.rewards.rubies.ToString();
			}
			else
			{
				leftReward.gameObject.SetActive (false);
				leftRewardType.gameObject.SetActive (false);
				leftReward.text = "";

				leftBattleResult.text = "ATTACK FAILED!";

				rightBattleResult.text = "DEFENSE SUCCESSFUL!";
				StartCoroutine("RightWin");		
			}
		}

		public void ClickNext()
		{
			clickNext.Dispatch();
		}

		IEnumerator LeftWin()
		{
			yield return new WaitForSeconds(0.5f);
			leftWin.SetActive(true);
			rightFailed.SetActive(true);
		}

		IEnumerator RightWin()
		{
			yield return new WaitForSeconds(0.5f);
			rightWin.SetActive(true);
			leftFailed.SetActive(true);
		}

	}
}
