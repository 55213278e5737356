/*
 * Runs the rest action for the active critter as a chain of callbacks. Execute asks a yes/no
 * question through the assistant and OnYesNo handles the answer. OnDisplaySleepItem starts the
 * ExecuteInOrder coroutine once the sleep icon shows, and DisplayCritterStatus runs after the
 * final message is hidden. Each handler is attached to an assistant event just before it is needed
 * and removes itself when called, so each fires once per rest. Stats change first, then the player
 * is saved, and only then is the stress message chosen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using AssemblyCSharp;
#pragma warning disable 0219
#pragma warning disable 0168
namespace zalsario{
	public class RestCritterCommand : Command{

		 [Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public ShowAssistantSignal showAssistantSignal { get; set; }

		[Inject]
		public ShowYesNoAssistantSignal showYesNoAssistant { get; set; }

		[Inject]
		public HideAssistantSignal hideAssistant { get; set; }

		[Inject]
		public IPlayer player { get; set; }

		[Inject("Networking")]
		public INetworking networking { get; set; }

		[Inject]
		public IAssistant assistant { get; set; }

		[Inject]
		public DisplayItemSignal displayItem { get; set; }

		[Inject]
		public string critterName { get; set; }

		[Inject]
		public IGameSettingsModel gameSettings { get; set; }

		[Inject]
		public HighlightButtonSignal highlightButton { get; set; }

		[Inject]
		public ReduceAPSignal reduceAPSignal { get; set; }

		[Inject]
		public AssistantShowSignal showAssistant { get; set; }

		[Inject]
		public EnableAchievementIcon enableAchievement { get; set; }

		[Inject]
		public CheckCritterStatus checkCritterStatus { get; set; }

		[Inject]
		public RestRemoveCover restRemoveCover { get; set; }

		[Inject]
		public RestLoadCover restLoadCover { get; set; }

		[Inject]
		public HideMenuScroll hideMenuScroll { get; set; }

		[Inject]
		public ITutorial tutorial { get; set; }

		[Inject]
		public SoundEffectSignal soundEffect { get; set; }

		[Inject]
		public HideScrollMenuUIAnimatedSignal hideScrollAndMenu { get; set; }

		[Inject]
		public SetButtonLockSignal lockButtons { get; set; }

		[Inject]
		public ReleaseButtonLockSignal releaseButtons { get; set; }

		/// <summary>
		/// Cleared by OnUpdatePlayer when the network save answers, or at once when offline;
		/// ExecuteInOrder waits while it is true.
		/// </summary>
		public bool updatingPlayer = true;

		public override void Execute ()
		{
			// Attached before the dialog is dispatched so the answer cannot be missed.
			assistant.HideYesNoEvent += new OnHideEventWithYesNo (OnYesNo);

			// If the player is at step x in the tutorial, call this question/dialog box
			Debug.Log ("TUTORIAL STATUS: " + tutorial.tutorialStatus);
			// At the tutorial step this setting also spotlights the yes button, raising the cover
			// and yes sprites to depths 4 and 5 so the button draws above the darkening cover.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				if (tutorial.tutorialStatus == TUTORIAL_STATUS.CAMP_REST_FEED) {
					showYesNoAssistant.Dispatch ("Do you want to let [0000ff]" + critterName.ToUpper () + "[-] rest?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
					highlightButton.Dispatch ("restYesNo");
					
					GameObject go = GameObject.Find ("ui_assistant_ngui(Clone)");
					AssistantView av = go.GetComponent<AssistantView> ();
					av.cover.GetComponent<UISprite> ().depth = 4; // darken cover
					av.yesBtn.GetComponent<UISprite> ().depth = 5; // set interactiveness to true for yes button
				} else {
					showYesNoAssistant.Dispatch ("Do you want to let [0000ff]" + critterName.ToUpper () + "[-] rest?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			}
			else {
				// Here the tutorial step shows an OK-only statement rather than a question.
				if (tutorial.tutorialStatus == TUTORIAL_STATUS.CAMP_REST_FEED) {
					showYesNoAssistant.Dispatch ("Let [0000ff]" + critterName.ToUpper () + "[-] rest for now.", DIALOGUE_TYPE.OK_ONLY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
				else {
					showYesNoAssistant.Dispatch ("Do you want to let [0000ff]" + critterName.ToUpper () + "[-] rest?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			}
		}

		public void OnYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= new OnHideEventWithYesNo (OnYesNo);

			// Sets the cover back to depth -5 for both settings, undoing the tutorial depth from
			// Execute.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				GameObject go = GameObject.Find ("ui_assistant_ngui(Clone)");
				AssistantView av = go.GetComponent<AssistantView> ();
				av.cover.GetComponent<UISprite> ().depth = -5;
			}

			// OnDisplaySleepItem is attached before the icon is dispatched so its display event is
			// caught; each accepted rest costs one action point.
			if (accept) {
				lockButtons.Dispatch ();
				hideScrollAndMenu.Dispatch ();
				soundEffect.Dispatch (SOUND_TYPES.REST_SFX);

				assistant.DisplayItemEvent += new OnDisplayItemEvent (OnDisplaySleepItem);
				displayItem.Dispatch ("sleep-icon");

				restLoadCover.Dispatch ();
				reduceAPSignal.Dispatch (1);

			} 
		else {
				// Declining changes no stats, allows camp training again and hides the assistant.
				CampUIViewTG.canTrain = true;
				hideAssistant.Dispatch ();
				Debug.Log ("Will Not Rest");
			}
		}

		public void OnDisplaySleepItem()
		{
			// Removes itself first so later item displays do not rerun the routine; the coroutine
			// goes through the routine runner since a command is not a MonoBehaviour.
			assistant.DisplayItemEvent -= new OnDisplayItemEvent (OnDisplaySleepItem);
			routineRunner.StartCoroutine (ExecuteInOrder ());
		}

		public IEnumerator ExecuteInOrder()
		{
			// Guest sessions prefix their PlayerPrefs keys with GuestData.GuestDataPrefix;
			// otherwise the prefix is empty.
			string guestDataPrefix = Networking.staticIsGuest ? GuestData.GuestDataPrefix : string.Empty;
			hideMenuScroll.Dispatch ();

			ICritter currentCritter = player.critters [player.activeCritterIndex];

			// Stress always falls by 20; hunger rises by 2 and adults lose a point only outside
			// the two settings tested together, while juveniles lose one under every setting.
			currentCritter.DecreaseStress (20);
			if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
				currentCritter.IncreaseHunger (2);
			}

			// Reduce training points depending on maturity of critter
			string tempMaturity = currentCritter.GetMaturity ();
			if (tempMaturity.Equals("juvenile", System.StringComparison.OrdinalIgnoreCase)) {
				currentCritter.DecreaseJuvenilePoints (1);
			} else if (tempMaturity.Equals("adult", System.StringComparison.OrdinalIgnoreCase)) {
				if (Networking.CorporateSettings != CORPORATE_SETTINGS.TELNOTIX && Networking.CorporateSettings != CORPORATE_SETTINGS.MIRIZO) {
					currentCritter.DecreaseAdultPoints (1);
				}
			}

			// Offline, a guest is saved locally and a non-guest is not saved; both skip the wait.
			if (networking.isConnected)
			{
				networking.UpdatePlayer(player, OnUpdatePlayer);	
			}
			else 
			{
				if (Networking.staticIsGuest)
				{
					networking.UpdateGuestPlayer(player);
				}
				updatingPlayer = false;
			}
			// Each yield waits one frame, so the cover stays up until the save finishes.
			while (updatingPlayer) {
				Debug.Log ("UPDATING PLAYER");
				yield return null;
			}

			restRemoveCover.Dispatch ();

			// The bands cover every value: under 31 rested, 31 to 39 tired, 40 to 49 fatigued, 50
			// and up exhausted; for example, a reading of 35 after resting gives the tired line
			// with a NORMAL dialog.
			int getStress = 
				player.critters [player.activeCritterIndex].GetStress ();
			if (getStress < 31) {
				
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					showAssistantSignal.Dispatch ("Alright! Your Animonster is now well rested and energetic!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				} else if (Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
					showAssistantSignal.Dispatch ("Alright! Your Critter is now well rested and energetic!", DIALOGUE_TYPE.HAPPY, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				} else {
					showAssistantSignal.Dispatch (player.critters [player.activeCritterIndex].name + " is now well rested and energetic!", DIALOGUE_TYPE.ENCOURAGING, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			} else if (getStress >= 31 && getStress <= 39) {

				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					showAssistantSignal.Dispatch ("Your Animonster looks a bit tired and unenthusiastic.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				} else {
					showAssistantSignal.Dispatch (player.critters [player.activeCritterIndex].name + " looks a bit tired and unenthusiastic.", DIALOGUE_TYPE.NORMAL, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			} else if (getStress >= 40 && getStress <= 49) {

				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					showAssistantSignal.Dispatch ("Your Animonster looks unmotivated and fatigued.", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				} else {
					showAssistantSignal.Dispatch (player.critters [player.activeCritterIndex].name + " looks unmotivated and fatigued.", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			} else if (getStress >= 50) {
				
				if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					showAssistantSignal.Dispatch ("Your Animonster looks exhausted. I think it needs to rest.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
				else {
					showAssistantSignal.Dispatch (player.critters [player.activeCritterIndex].name + " looks exhausted. I think it needs to rest.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.MID, ASSISTANT_NPC.AVA);
				}
			}

			CampUIViewTG.isRest = false;

			// Happens once: the first rest marks the resting tutorial finished in settings and
			// PlayerPrefs, earns the achievement when connected, and sets the tutorial status to
			// EMPTY so the tutorial branch in Execute stops firing.
			if (!gameSettings.isRestingTutorialFinished) {
				Debug.Log ("RESTING TUTORIAL FINISHED");
				if (networking.isConnected)
				{
					networking.EarnAchievement("FinishedRestTutorial", "ZalsaRioTutorial");
				}

				gameSettings.isRestingTutorialFinished = true;
				PlayerPrefs.SetInt(guestDataPrefix + "isRestingTutorialFinished", 1);
				enableAchievement.Dispatch();

				tutorial.tutorialStatus = TUTORIAL_STATUS.EMPTY;
				PlayerPrefs.SetInt(guestDataPrefix + "TutorialStatus", (int)tutorial.tutorialStatus);
				PlayerPrefs.Save ();
			}

			// enable all buttons can only be done when assistant is removed
			highlightButton.Dispatch ("enableAll");

			// The status check waits until this final message is hidden.
			assistant.HideEvent += new OnHideEvent (DisplayCritterStatus);
			releaseButtons.Dispatch ();
		}

		public void DisplayCritterStatus()
		{
			Debug.Log ("DISPLAY CRITTER STATUS");
			// Removed first so later hides do not repeat the check.
			assistant.HideEvent -= new OnHideEvent (DisplayCritterStatus);
			showAssistant.Dispatch (); 
			checkCritterStatus.Dispatch ();
		}

		/// <summary>
		/// Result and data are ignored; clearing the flag ends the wait in ExecuteInOrder.
		/// </summary>
		public void OnUpdatePlayer(string result, object data)
		{
			Debug.Log ("UPDATED PLAYER");
			updatingPlayer = false;
		}
	}
}
