/*
 * Turns one of the player's tokens into a critter. Execute starts a coroutine on the routine
 * runner that removes the token. While connected, it then either asks the server for a critter
 * (token ids other than 3 and 4) or builds one locally with Utilities.CreateCritter; when offline
 * it always builds locally. The server reply lands in OnNetworkingCreateNewCritter, which adds the
 * critter or gives the token back and then saves the player. OnUpdatePlayer finishes by
 * dispatching the finished signal with the critter type, while the failure path shows a message
 * and resets the app. The coroutine and the callbacks share doneAskingServer and callOnce, which
 * end the loop and allow at most one request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.context.api;
using zalsario;
using strange.extensions.command.impl;

using AssemblyCSharp;

namespace zalsario
{
	public class ExtractCritterFromTokenCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }
		
		[Inject]
		public IPlayer player { get; set; }

		/// <summary>
		/// Token id to consume; 3 and 4 skip the server request and are created locally.
		/// </summary>
		[Inject]
		public int tokenId { get; set; }

		[Inject("Networking")]
		public  INetworking networking{ get; set; }

		[Inject]
		public ExtractCritterFromTokenFinishedSignal extractCritterFromTokenFinishedSignal { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public ITutorial tutorial { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public NetworkingMessageSignal networkingMessageSignal { get; set; }

		[Inject]
		public EnterSceneTransitionSignal enterSceneTransitionSignal { get; set; }

		[Inject]
		public ResetAppSignal resetAppSignal { get; set; }

		[Inject]
		public IGameEventMetricsManager metricsManager{ get; set; }

		/// <summary>
		/// Critter type reported by the finished signal; set by whichever path creates the critter.
		/// </summary>
		private string tempNewCritterType;

		/// <summary>
		/// Ends the polling loop; set by the local paths and by the server callback, which also
		/// ignores replies once it is true.
		/// </summary>
		private bool doneAskingServer = false;
		/// <summary>
		/// Set when the server request is sent, so later loop passes only wait instead of sending
		/// again.
		/// </summary>
		private bool callOnce = false;

		public ExtractCritterFromTokenCommand ()
		{
		}

		public override void Execute ()
		{
			routineRunner.StartCoroutine(YieldVersionForAskingServer());
		}

		IEnumerator YieldVersionForAskingServer()
		{
			// The token is removed before any path runs; only an empty server reply gives it back.
			player.RemoveItem("token", tokenId.ToString(), "1");
			
			while(!doneAskingServer)
			{
				if(networking.isConnected)
				{
					if(tokenId != 4 && tokenId != 3 && !callOnce)//if animonster, it's always a mixed specimen so no need to use networking to create new animonster
					{
						callOnce = true;
						networking.CreateNewCritterFromToken(player, tokenId, OnNetworkingCreateNewCritter);

						yield return 0;
					}
					else if(!callOnce)
					{
						doneAskingServer = true;
						
						ICritter newCritter = Utilities.CreateCritter(tokenId);
						tempNewCritterType = newCritter.type;
						player.AddCritter(tempNewCritterType);
						
						if(Networking.staticIsGuest)
						{
							networking.UpdateGuestPlayer(player);
						}
						
						// The connected local path still saves the player to the server, and
						// OnUpdatePlayer then dispatches the finished signal.
						networking.UpdatePlayer(player, OnUpdatePlayer, false);
						yield return 0;
					}

					// While a request is pending, each pass ends here, polling once per frame
					// until the callback sets doneAskingServer.
					yield return 0;
				}
				else
				{
					// If the connection is down, including while a request is pending, the critter
					// is created locally and the loop ends on this pass.
					doneAskingServer = true;
					
					ICritter newCritter = Utilities.CreateCritter(tokenId);
					tempNewCritterType = newCritter.type;
					player.AddCritter(tempNewCritterType);
					
					if(Networking.staticIsGuest)
					{
						networking.UpdateGuestPlayer(player);
					}

					// Offline, nothing is saved to the server, so the finished signal is
					// dispatched here rather than from OnUpdatePlayer.
					extractCritterFromTokenFinishedSignal.Dispatch(tempNewCritterType);

					yield return 0;

				}
			}
		}

		void OnNetworkingCreateNewCritter(string result, object data)
		{
			// A reply that arrives after the loop has ended another way is ignored, so the critter
			// is not added twice.
			if(doneAskingServer) return;
			// The reply's data carries the new critter type; null or empty means the server made
			// no critter.
			string tempNewCritter = (string)data;
			if(!string.IsNullOrEmpty(tempNewCritter))
			{
				player.AddCritter(tempNewCritter);
				
				tempNewCritterType = tempNewCritter;

				if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
				{
					Dictionary<string, string> parameterDictionary = new Dictionary<string, string>();
					parameterDictionary.Add("summonedAnimonster", tempNewCritterType);
					
					metricsManager.OmniataTrackEvent("SummonAnimonster", parameterDictionary, player);
				}

				doneAskingServer = true;
				
				networking.UpdatePlayer(player, OnUpdatePlayer, false);
			}
			else
			{
				//token was not consumed, re-add to user
				player.AddItem("token", tokenId.ToString(), "1");

				doneAskingServer = true;
				
				networking.UpdatePlayer(player, OnUpdatePlayerOnTokenFail, false);
			}
		}

		void OnUpdatePlayer(string result, object data)
		{
			
			// Guest players keep their saved values under keys with the guest prefix in front of
			// "TutorialStatus".
			string tempPlayerPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
			
			// During the tutorial only the SHRINE2 and REPEAT_SHRINE2 steps are written back; any
			// other status leaves the saved value unchanged.
			if(!gameSettings.isTutorialFinished)
			{
				if(tutorial.tutorialStatus == TUTORIAL_STATUS.SHRINE2)
				{
					PlayerPrefs.SetInt(tempPlayerPrefix + "TutorialStatus", (int)TUTORIAL_STATUS.SHRINE2);
				}
				else if(tutorial.tutorialStatus == TUTORIAL_STATUS.REPEAT_SHRINE2)
				{
					PlayerPrefs.SetInt(tempPlayerPrefix + "TutorialStatus", (int)TUTORIAL_STATUS.REPEAT_SHRINE2);
				}

				PlayerPrefs.Save();
			}

			Debug.Log("Updating player from shrine result: " + result);
			
			extractCritterFromTokenFinishedSignal.Dispatch(tempNewCritterType);
		}

		void OnUpdatePlayerOnTokenFail(string result, object data)
		{
			// Shown only after the returned token has been saved; its OK callback resets the app.
			networkingMessageSignal.Dispatch("Something went wrong, restarting the game...", NETWORKING_MESSAGE_TYPE.OK, OnTokenFail);
		}

		void OnTokenFail(bool choseYes)
		{			
			// choseYes is ignored; the reset signal is dispatched before the bootstrap's ResetApp
			// runs.
			resetAppSignal.Dispatch();
			MainBootstrap.mainBootStrap.ResetApp();
		}
	}
}
