using UnityEngine;
using strange.extensions.mediation.impl;
using System;
using System.Collections.Generic;

namespace zalsario {
	/// <summary>
	/// Schedules local notifications when the app quits or pauses, and cancels them on register and
	/// on resume. Every message picks its creature noun by corporate setting: one noun for the two
	/// LANTEVIA settings, one for TELNOTIX, and a fallback for any other setting.
	/// </summary>
	public class PushNotificationMediator : Mediator 
	{
		[Inject]
		public PushNotificationView view {get;set;}

		[Inject("Networking")]
		public INetworking networking{get;set;}

		[Inject]
		public IPlayer player{get;set;}

		private string playerProgress;

		private DateTime localDateNow;

		private static Dictionary<string, int> adi;

		private static Dictionary<string, int> adj;

		/// <summary>
		/// Clears notifications left from an earlier session before anything new is scheduled.
		/// localDateNow starts as the default DateTime; every path that schedules sets it to
		/// DateTime.Now before reading it.
		/// </summary>
		public override void OnRegister()
		{
			SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();

			localDateNow = new DateTime();
			// The view dispatches this signal on quit and also on pause, so GetLocalDateNow runs
			// for both.
			view.OnApplicationQuitSignal.AddListener(GetLocalDateNow);
		}

		/// <summary>
		/// Detaches from the view's signal so later dispatches no longer reach this mediator.
		/// </summary>
		public override void OnRemove()
		{
			view.OnApplicationQuitSignal.RemoveListener(GetLocalDateNow);
		}

		/// <summary>
		/// Runs on every dispatch of the view's signal. Energy is rescheduled on both quit and
		/// pause. The region message and the inactivity chain are scheduled only when
		/// view.isAppQuitting is set, and the view sets it only in OnApplicationQuit.
		/// </summary>
		private void ApplicationHasQuit()
		{
			if (Networking.staticIsGuest)
			{
				UpdateGuestPlayer();
			}

			// Clearing before rescheduling keeps repeated quit or pause events from adding a
			// second copy of each notification.
			if (SA_Singleton<AndroidNotificationManager>.instance != null)
			{
				SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
			}

			// Must run before SetNotifForInactivity, which moves localDateNow forward by 24 days.
			// Run after it, FullEnergyTime would be stored from that later date.
			SetNotifSchedForEnergy();

			if (view.isAppQuitting)
			{
				playerProgress = player.GetCurrentRegionInProgress();

				// Taken again here. The region message and the whole inactivity chain count from
				// this value.
				localDateNow = DateTime.Now;

				//SEND PUSH NOTIF LOCAL
				switch (playerProgress)
				{
				// Case labels must equal the strings GetCurrentRegionInProgress returns, character
				// for character. Any other name falls to default. Each region schedules one
				// message five days after localDateNow.
				case "Enigmatic Spring":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water creatures are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water animonsters are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water critters are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					break;
				case "Tavon Ruins":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The adventurous earth creatures are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The adventurous earth animonsters are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The adventurous earth critters are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					break;
				case "Mushroom Forest":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest is home to the elusive wind creatures. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest is home to the elusive wind animonsters. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest is home to the elusive wind critters. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					break;
				case "Mount Mordun":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire creatures. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire animonsters. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire critters. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					break;
				case "Lake Rivienne":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water creatures are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water animonsters are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water critters are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					break;
				case "Cape Fjord":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water creatures that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water animonsters that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water critters that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					break;
				case "El Nido Mountains":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth creatures like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth animonsters like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth critters like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					break;
				case "Empyrian Halls":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "creatures and the mostly sought holy creatures. Explore with care.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "animonsters and the mostly sought holy creatures. Explore with care.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "critters and the mostly sought holy critters. Explore with care.", localDateNow.AddDays(5));
					}
					break;
				// An unmatched region is only logged. No region message is scheduled, but the
				// inactivity chain below still runs.
				default:
					Debug.Log(player.GetCurrentRegionInProgress());
					break;
				}

				// Runs only on quit. Afterwards localDateNow is left 24 days after the quit time.
				SetNotifForInactivity();
			}
		}

		private void UpdateGuestPlayer()
		{
			networking.UpdateGuestPlayer(player);
		}

		/// <summary>
		/// Schedules at most one "energy full" notification and always writes FullEnergyTime. For
		/// guests the PlayerPrefs keys get the guest prefix, so their values stay apart from a
		/// signed-in player's keys.
		/// </summary>
		private void SetNotifSchedForEnergy() {
			string guestPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

			int secondsUntilFullEnergy;
			// The cap is MAX_AP plus the player's maxAPBonus. At exactly the cap the delay is
			// zero.
			if (player.actionPoints == (Player.MAX_AP + player.maxAPBonus))
			{
				secondsUntilFullEnergy = 0;
			}
			else
			{
				int energyAwayFromFull = (Player.MAX_AP + player.maxAPBonus) - player.actionPoints;
				// The point currently charging is covered by the timer remainder below, hence the
				// minus one. Mathf.Max stops a count above the cap from going negative. E.g. cap
				// 10, 7 points, 300 s per point: the two points after the charging one give 600 s,
				// plus the remainder.
				int timeIfWeJustCheckedEnergy = (Mathf.Max(0, energyAwayFromFull - 1) * Player.SECONDS_PER_AP_GAIN);

				float fractionalTimeRemaining = APTimerView.fractionalTimeRemaining / Player.SECONDS_PER_AP_GAIN;
				// Dividing and then multiplying by SECONDS_PER_AP_GAIN cancel out. The cast
				// truncates the remainder toward zero to whole seconds.
				int timeExtraForFractionalTime = (int) (fractionalTimeRemaining * Player.SECONDS_PER_AP_GAIN);
				secondsUntilFullEnergy = timeIfWeJustCheckedEnergy + timeExtraForFractionalTime;
			}

			// A zero delay schedules nothing, but FullEnergyTime below is still written.
			if (secondsUntilFullEnergy > 0)
			{
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					networking.SendLocalScheduledNotificationAfterSeconds("Energy is now full! You can now train your Creatures or go on a quest around Crittopia! Play now!", secondsUntilFullEnergy);
				}
				else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					networking.SendLocalScheduledNotificationAfterSeconds("Energy is now full! You can now train your Animonsters or go on a quest around Crittopia! Play now!", secondsUntilFullEnergy);
				}
				else
				{
					networking.SendLocalScheduledNotificationAfterSeconds("Energy is now full! You can now train your Critters or go on a quest around Crittopia! Play now!", secondsUntilFullEnergy);
				}
			}
			// Stored as DateTime.ToBinary text and read back with long.Parse and
			// DateTime.FromBinary. The value written is localDateNow, the time of scheduling.
			PlayerPrefs.SetString(guestPrefix + "FullEnergyTime", localDateNow.ToBinary().ToString());
		}

		/// <summary>
		/// Schedules a chain counted from localDateNow, moving the field forward after each step.
		/// The "miss you" message fires at +3 days, the "fat" message at +17, the "ran away"
		/// message at +24, and the hungry, stressed and sick reminders at +27. SadTime, FatTime and
		/// RanTime hold those fire times.
		/// </summary>
		private void SetNotifForInactivity()
		{
			string guestPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
			    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				networking.SendLocalScheduledNotification("Your creatures miss you! Come back and give them a pat or two. Play now!",localDateNow.AddDays(3));
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				networking.SendLocalScheduledNotification("Your animonsters miss you! Come back and give them a pat or two. Play now!",localDateNow.AddDays(3));
			}
			else
			{
				networking.SendLocalScheduledNotification("Your critters miss you! Come back and give them a pat or two. Play now!",localDateNow.AddDays(3));
			}

			// Advancing the field makes each later delay relative to the previous stage. SadTime
			// is therefore the moment the first message fires.
			localDateNow = localDateNow.AddDays(3);
			PlayerPrefs.SetString(guestPrefix + "SadTime", localDateNow.ToBinary().ToString());

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
			    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				networking.SendLocalScheduledNotification("Some of your creatures are getting fat from all the eating-without-training that has been going on. Play now for immediate action!",localDateNow.AddDays(14));
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				networking.SendLocalScheduledNotification("Some of your animonsters are getting fat from all the eating-without-training that has been going on. Play now for immediate action!",localDateNow.AddDays(14));
			}
			else
			{
				networking.SendLocalScheduledNotification("Some of your critters are getting fat from all the eating-without-training that has been going on. Play now for immediate action!",localDateNow.AddDays(14));
			}

			// FatTime ends up as the quit time plus 17 days.
			localDateNow = localDateNow.AddDays(14);
			PlayerPrefs.SetString(guestPrefix + "FatTime", localDateNow.ToBinary().ToString());

			if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
			    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				networking.SendLocalScheduledNotification("One of your creatures got so worried that it went out on its own to search for you! Play now to make sure he is okay.", localDateNow.AddDays(7));
			}
			else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				networking.SendLocalScheduledNotification("One of your animonsters got so worried that it went out on its own to search for you! Play now to make sure he is okay.", localDateNow.AddDays(7));
			}
			else 
			{
				networking.SendLocalScheduledNotification("One of your critters got so worried that it went out on its own to search for you! Play now to make sure he is okay.", localDateNow.AddDays(7));
			}

			// RanTime ends up as the quit time plus 24 days. The three condition reminders below
			// count from here.
			localDateNow = localDateNow.AddDays(7);
			PlayerPrefs.SetString(guestPrefix + "RanTime", localDateNow.ToBinary().ToString());

			// PlayerPrefs.GetInt returns 0 for a missing key, so an unset flag sends nothing. The
			// critter names are read under the same prefix.
			if (PlayerPrefs.GetInt(guestPrefix + "isHungry") == 1)
			{
				networking.SendLocalScheduledNotification("You may have forgotten to feed "+PlayerPrefs.GetString(guestPrefix + "hungryCritter")+" after a rigorous training. The way it looks it needs to be fed.",localDateNow.AddDays(3));
			}

			if (PlayerPrefs.GetInt(guestPrefix + "isStress") == 1)
			{
				networking.SendLocalScheduledNotification("Too much activity is taking a toll on "+PlayerPrefs.GetString(guestPrefix + "stressedCritter")+". You should have it rest a bit.",localDateNow.AddDays(3));
			}

			if (PlayerPrefs.GetInt(guestPrefix + "isSick") ==1 )
			{
				networking.SendLocalScheduledNotification(PlayerPrefs.GetString(guestPrefix + "sickCritter")+" has gotten ill because of extreme stress or hunger from the training and all. It needs mecial attention ASAP.",localDateNow.AddDays(3));
			}
		}


		/// <summary>
		/// Signal handler. It captures the current time before ApplicationHasQuit, whose
		/// SetNotifSchedForEnergy reads it.
		/// </summary>
		private void GetLocalDateNow()
		{
			localDateNow = DateTime.Now;
			ApplicationHasQuit();
		}

		/// <summary>
		/// Unity calls this on pause and on resume. For the same pause event, the view's own
		/// handler also dispatches the quit signal.
		/// </summary>
		private void OnApplicationPause(bool isPaused) 
		{
			// Returns before touching notifications while no player has been injected.
			if (player == null)
			{
				return;
			}

			// Runs on both pause and resume, so resuming leaves nothing scheduled from here.
			SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();

			if (isPaused)
			{
				playerProgress = player.GetCurrentRegionInProgress();

				localDateNow = DateTime.Now;

				// On pause, energy and the region message are scheduled but not the inactivity
				// chain. localDateNow stays at the pause time.
				SetNotifSchedForEnergy();

				//SEND PUSH NOTIF LOCAL
				switch (playerProgress)
				{
				// Same region table as in ApplicationHasQuit. A text change in one is not picked
				// up by the other.
				case "Enigmatic Spring":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water creatures are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water animonsters are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("Come visit the lush and breathtaking Enigmatic Spring. " +
						                                          "Water critters are rumored to be seen here once in a while.", localDateNow.AddDays(5));
					}
					break;
				case "Tavon Ruins":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The adventurous earth creatures are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The adventurous earth animonsters are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The adventurous earth critters are often found surfing the sands of the famous Tavon Desert. " +
						                                          "Explore this barren but exciting realm now!", localDateNow.AddDays(5));
					}
					break;
				case "Mushroom Forest":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest are home to the elusive wind creatures. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest are home to the elusive wind animonsters. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("Mystical Mushroom Forest are home to the elusive wind critters. " +
						                                          "Be the one to catch them all, play now!", localDateNow.AddDays(5));
					}
					break;
				case "Mount Mordun":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire creatures. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire animonsters. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The high temperature of Mount Mordun attracts a lot of mischievous fire critters. " +
						                                          "Beware when questing on this realm.", localDateNow.AddDays(5));
					}
					break;
				case "Lake Rivienne":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water creatures are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water animonsters are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The serene Lake Rivienne is oasis to many travelers. " +
						                                          "Earth and water critters are known to frequent this realm. Check it out now!", localDateNow.AddDays(5));
					}
					break;
				case "Cape Fjord":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water creatures that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water animonsters that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The harsh weather of Cape Fjord is no problem to the relentless wind and" +
						                                          " water critters that inhabit the area. Proceed with caution.", localDateNow.AddDays(5));
					}
					break;
				case "El Nido Mountains":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth creatures like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth animonsters like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The mountain range of El Nido is where fire and earth critters like to relax every now and then. " +
						                                          "Chill with them now!", localDateNow.AddDays(5));
					}
					break;
				case "Empyrian Halls":
					if (Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA ||
					    Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "creatures and the mostly sought holy creatures. Explore with care.", localDateNow.AddDays(5));
					}
					else if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "creatures and the mostly sought holy animonsters. Explore with care.", localDateNow.AddDays(5));
					}
					else
					{
						networking.SendLocalScheduledNotification("The mysterious Empyrean Halls is surrounded by stories about fire " +
						                                          "critters and the mostly sought holy critters. Explore with care.", localDateNow.AddDays(5));
					}
					break;
				// An unmatched region is only logged, and no region message is scheduled.
				default:
					Debug.Log(player.GetCurrentRegionInProgress());
					break;
				}
			}
		}
	}
}
