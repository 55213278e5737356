/*
 * Sends metrics to one of two analytics back ends, chosen by the corporate setting. The Omniata
 * methods run only for TELNOTIX after the tutorial, and they add the app name and the player's
 * energy, coins, gems and region-level to their parameters. RegisterActionByUser runs only for
 * LANTEVIA, for non-guests, and when a Google Analytics component was found at construction. It
 * maps each GAME_EVENTS value to an event, a screen view or nothing, then flushes pending hits.
 */
using UnityEngine;
using OmniataSDK;
using System.Globalization;
using System.Threading;
using System;
using System.Collections.Generic;

namespace zalsario {
	public class GameEventMetricsManager : IGameEventMetricsManager {

		public GoogleAnalyticsV3 googleAnalytics;
		[Inject]
		public IGameSettingsModel gameSettings {get;set;}

		/// <summary>
		/// Looks up a scene object named GAv3 once; if none exists, googleAnalytics stays null and
		/// RegisterActionByUser returns early.
		/// </summary>
		public GameEventMetricsManager() {

			GameObject gaObject = GameObject.Find("GAv3");
			if (gaObject != null) {
				googleAnalytics = gaObject.GetComponent<GoogleAnalyticsV3>();
			}
		}

		public void OmniataTrackRevenue(string itemBought, string totalCost, IPlayer player) {
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX) {
				return;
			}
			if (!gameSettings.isTutorialFinished) {
				return;
			}

			Debug.Log("Omniata Revenue Call: "+ itemBought + "-" +totalCost);

			float amount = 0.0f;

			// The currency comes from the region of the current UI culture; if building that
			// region throws ArgumentException, the current system region is used instead.
			RegionInfo regionInfo = null;
			try {
				regionInfo = new RegionInfo(CultureInfo.CreateSpecificCulture(Thread.CurrentThread.CurrentUICulture.Name).LCID);
			} catch (ArgumentException) {
				regionInfo = RegionInfo.CurrentRegion;
			}
			
			Dictionary<string, string> parameters= new Dictionary<string, string>();
			parameters.Add("itemName", itemBought);
			parameters.Add("app", "AniMonsters");
			parameters.Add("playerEnergy", player.actionPoints.ToString());
			parameters.Add("playerCoins", player.coins.ToString());
			parameters.Add("playerGems", player.gems.ToString());
			parameters.Add("playerLatestQuest", player.GetCurrentRegionInProgress().ToString() + "-" + player.GetCurrentLevelInRegionInProgress().ToString());
			
			// If the string does not parse, TryParse leaves amount at 0, so the revenue is still
			// tracked with zero value. Parsing uses the current culture's decimal separator.
			float.TryParse(totalCost, out amount);

			Omniata.Instance.TrackOmRevenue(amount, regionInfo != null ? regionInfo.ISOCurrencySymbol : string.Empty, parameters);
			
		}
		
		/// <summary>
		/// The caller's dictionary is changed in place; Dictionary.Add throws ArgumentException if
		/// it already holds app or any of the player keys added below.
		/// </summary>
		public void OmniataTrackEvent(string type, Dictionary<string, string> parameters, IPlayer player) {
			
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX) {
				return;
			}
			if (!gameSettings.isTutorialFinished) {
				return;
			}

			Debug.LogWarning("======Omniata Track Event Call: "+ type + "======");
			
			foreach(KeyValuePair<string,string> pair in parameters) {
				Debug.Log (pair.Key + "-" + pair.Value);
			}
			Debug.LogWarning("============");
			parameters.Add("app", "AniMonsters");
			parameters.Add("playerEnergy", player.actionPoints.ToString());
			parameters.Add("playerCoins", player.coins.ToString());
			parameters.Add("playerGems", player.gems.ToString());
			parameters.Add("playerLatestQuest", player.GetCurrentRegionInProgress().ToString() + "-" + player.GetCurrentLevelInRegionInProgress().ToString());
			
			// call this method to send an Event with parameters towards the Omniata database
			Omniata.Instance.TrackOm(type, parameters);
			
		}
		
		public void RegisterActionByUser(GAME_EVENTS action, 
		                                 string mainSubject = "",
		                                 float amount = 0,
		                                 string extraData = "")
		{
			//FOR GUESTS - NO DATABASE SAVE!
			if (Networking.staticIsGuest || MainBootstrap.mainBootStrap.noMetrics)
				return;
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.LANTEVIA) {
				return;
			}

            if(googleAnalytics == null)
                return;
						
			Debug.Log ("GAME ANALYTICS. Registering event: "+action.ToString()+":"+mainSubject+" "+amount+" "+extraData);
			
			// Currency events leave the switch without logging, as does any unlisted value;
			// DispatchHits still runs afterwards in every case.
			switch(action) {
			case GAME_EVENTS.MONEY_USED:
			case GAME_EVENTS.RUBY_USED:
			case GAME_EVENTS.COINS_USED:
			case GAME_EVENTS.COINS_EARNED:
			case GAME_EVENTS.PER_PLAYER_COINS_USED:
			case GAME_EVENTS.PER_PLAYER_RUBY_USED:
				
				break;
			case GAME_EVENTS.CRITTER_ACQUIRED:
			case GAME_EVENTS.CRITTER_REMOVE:
			case GAME_EVENTS.CURRENT_LEVEL:
			case GAME_EVENTS.CURRENT_QUEST:
			case GAME_EVENTS.PLAYED_QUEST:
			case GAME_EVENTS.EXP_GAINED:
			case GAME_EVENTS.MAX_EXP_GAINED:
            case GAME_EVENTS.PLAY_TRAINING:
			case GAME_EVENTS.QUEST_WIN:
			case GAME_EVENTS.QUEST_LOST:
			case GAME_EVENTS.TRAINING_OK:
			case GAME_EVENTS.TRAINING_GOOD:
			case GAME_EVENTS.TRAINING_GREAT:
			case GAME_EVENTS.NEW_REGISTERED_USER:
			case GAME_EVENTS.NEW_GUEST_USER:
			case GAME_EVENTS.REGISTERED_FROM_GUEST:
				
			// The blank line does not end the group: every label from CRITTER_ACQUIRED down to
			// TF_END_TUTORIAL shares the LogEvent call below.
			case GAME_EVENTS.TF_START_TUTORIAL:
			case GAME_EVENTS.TF_SAVE_FIRST_TOKEN:
			case GAME_EVENTS.TF_AWAKEN_FIRST_CRITTER:
			case GAME_EVENTS.TF_TRAINING:
			case GAME_EVENTS.TF_FIRST_BATTLE:
			case GAME_EVENTS.TF_AWAKEN_SECOND_CRITTER:
			case GAME_EVENTS.TF_SECOND_BATTLE:
			case GAME_EVENTS.TF_END_TUTORIAL:
				
				// Arguments are category, action, label and value. For CRITTER_ACQUIRED with
				// subject fire and amount 2.5, the category is CRITTER_ACQUIRED:fire and the value
				// is 2, since Convert.ToInt64 rounds half to even.
				googleAnalytics.LogEvent(action.ToString()+":"+mainSubject, action.ToString(), string.Empty, Convert.ToInt64(amount));
				
				break;
				
			case GAME_EVENTS.QUEST_PROGRESS_START:
                // The amount is also part of the category here. For example, subject forest and
                // amount 3 give QUEST_PROGRESS_START:forest:3 with action start and value 3, so
                // each amount gets its own category.
                googleAnalytics.LogEvent(action.ToString() + ":" + mainSubject + ":" + amount, "start", string.Empty, Convert.ToInt64(amount));
				break;
			case GAME_EVENTS.QUEST_PROGRESS_COMPLETE:
                googleAnalytics.LogEvent(action.ToString() + ":" + mainSubject + ":" + amount, "complete", string.Empty, Convert.ToInt64(amount));
				break;
			case GAME_EVENTS.QUEST_PROGRESS_FAIL:
                googleAnalytics.LogEvent(action.ToString() + ":" + mainSubject + ":" + amount, "fail", string.Empty, Convert.ToInt64(amount));
				break;
				
				
			// The registration, verification, subscription, mystery box and daily reward cases are
			// all sent as screen views named after the action.
			case GAME_EVENTS.RF_REGISTRATION_SHOW:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.RF_REGISTRATION_DONE:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.RF_VERIFICATION_SHOW:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.RF_VERIFICATION_DONE:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.RF_SUBSCRIPTION_SHOW:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.RF_SUBSCRIPTION_SUCCESS:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;

			case GAME_EVENTS.SHOW_MYSTERY_BOX:
				
			    googleAnalytics.LogScreen(action.ToString());
				break;
			case GAME_EVENTS.SHOW_DAILY_REWARD:
				
			    googleAnalytics.LogScreen(action.ToString());
                break;
			}
			//END SEND METRICS TO GAME ANALYTICS

            googleAnalytics.DispatchHits();
				
		}
	}
}
