/*
 * Drives the critter profile window. When the loaded-profile signal arrives, it stores the critter
 * and the calling page, hides the common UI and initialises the view, and closing reverses those
 * signals and destroys the window. Removing a critter runs through the assistant: first a yes/no
 * dialog, then a farewell message. The scene returns to the calling page only after that message
 * is hidden. Each assistant event handler unsubscribes itself when it runs, so each dialog
 * triggers its handler once.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CritterProfileMediator : Mediator 
	{
		[Inject] public CritterProfileView view {get;set;}
		[Inject] public LoadedCritterProfileWindowSignal loadedCritterProfile{ get; set;}
		[Inject] public UnloadCritterProfileWindowSignal unloadCritterProfile{ get; set;}
		[Inject] public OpenWindowSignal openWindow{ get; set;}
		[Inject] public HideCommonUISignal hideCommonUISignal{ get; set;}
		[Inject] public ShowCommonUISignal showCommonUISignal{ get; set;}
		[Inject] public LoadPreloaderSignal loadPreloader{ get; set;}
		[Inject] public UnloadPreloaderSignal unloadPreloader{ get; set;}
		[Inject] public ShowAssistantSignal showAssistantSignal{ get; set;}
		[Inject] public ShowYesNoAssistantSignal showYesNoAssistant{ get; set;}
		[Inject] public HideAssistantSignal hideAssistant{ get; set;}
		[Inject] public IAssistant assistant { get; set; }
		[Inject] public IPlayer player { get; set; }
		[Inject] public EnterSceneTransitionSignal enterSceneTransitionSignal { get; set; }
		[Inject] public EnterABSceneTransitionSignal enterABSceneTransitionSignal { get; set; }
		[Inject] public IPlayeraAchievementsManager apm { get; set; }

		/// <summary>
		/// Set by RemoveCritter and read by OnYesNo, because the dialog callback receives only the
		/// answer.
		/// </summary>
		string critterName;

		/// <summary>
		/// Name of the page that opened the profile; it decides which id is removed and which scene
		/// ExitWindow returns to.
		/// </summary>
		string pageCaller;
		ICritter selectedCritter;

		
		public override void OnRegister ()
		{
			view.closeSignal.AddListener(OnCloseCritterProfile);
			view.unloadPreloaderSignal.AddListener(Unload);
			view.removeCritter.AddListener(RemoveCritter);
			loadedCritterProfile.AddListener(OnLoadedCritterProfile);
		}
		
		public override void OnRemove ()
		{
			view.closeSignal.RemoveListener(OnCloseCritterProfile);
			view.unloadPreloaderSignal.RemoveListener(Unload);
			view.removeCritter.RemoveListener(RemoveCritter);
			loadedCritterProfile.RemoveListener(OnLoadedCritterProfile);
		}


		private void OnCloseCritterProfile()
		{
			showCommonUISignal.Dispatch();
			unloadCritterProfile.Dispatch();
			openWindow.Dispatch(false);
			GameObject.Destroy(this.gameObject);
		}

		private void OnLoadedCritterProfile( ICritter critter, string caller )
		{
			selectedCritter = critter;
			pageCaller = caller;
			hideCommonUISignal.Dispatch();
			openWindow.Dispatch(true);
			view.init(critter, pageCaller);
		}

		//UnloadPreloader
		void Unload()
		{
			unloadPreloader.Dispatch();
			GameObject go = GameObject.Find("cover");
			UISprite cover = go.GetComponent<UISprite>();			
			// 150/255 is about 0.59 opacity. GameObject.Find returns null when no active object is
			// named cover, so such an object must exist here.
			cover.alpha = 150f/255f;
		}


		//Remove Critter from the list
		void RemoveCritter(string name)
		{
			// The last critter can never be removed. With one critter or none left, only a message
			// worded for the current corporate setting is shown.
			if(player.critters.Length > 1)
			{
				critterName = name;
				showYesNoAssistant.Dispatch("Are you sure you want to remove " + name + "?", DIALOGUE_TYPE.YES_NO_ONLY, ASSISTANT_POSITION.NONE, ASSISTANT_NPC.AVA);
				assistant.HideYesNoEvent += OnYesNo;
			}else{

				if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
				{
					showAssistantSignal.Dispatch("You cannot abandon your last creature.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,
				                             ASSISTANT_NPC.AVA);
				}else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
					showAssistantSignal.Dispatch("You cannot abandon your last animonster.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,
				                             ASSISTANT_NPC.AVA);
				}else{
					showAssistantSignal.Dispatch("You cannot abandon your last critter.", DIALOGUE_TYPE.WORRIED, ASSISTANT_POSITION.RIGHT,
				                             ASSISTANT_NPC.AVA);
				}

			}
		}

		public void OnYesNo(bool accept)
		{
			assistant.HideYesNoEvent -= OnYesNo;
			if(accept)
			{
				//player critters should at least have one
				//remove
				if(pageCaller == "camp")
				{
					// From the camp page the id comes from the view; from any other page it comes
					// from the critter passed to OnLoadedCritterProfile.
					player.RemoveCritter(critterName, view.critterId);
				}
				else
				{
					player.RemoveCritter(critterName, selectedCritter.id);
				}


				showAssistantSignal.Dispatch("Letting " + critterName + " go is not the easiest thing to do, but I know everything will be better from here on out.", DIALOGUE_TYPE.SAD, 
				                             ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);

				view.HideWindow();
				// Adds one to achievement progress for freeing a critter.
				apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.FREE_CRITTER,1,false);
				// Subscribed after the farewell message so that the scene change waits until that
				// message is hidden.
				assistant.HideEvent += ExitWindow;
			}else{
				hideAssistant.Dispatch();
			}

		}

		/// <summary>
		/// Returns to the scene named by pageCaller, using the asset-bundle transition when asset
		/// bundles are in use, then destroys the window.
		/// </summary>
		void ExitWindow()
		{
			assistant.HideEvent -= ExitWindow;

			//go back to where you called it
			if(AssetBundleManager.useAssetBundles)
				enterABSceneTransitionSignal.Dispatch(pageCaller, false);
			else
				enterSceneTransitionSignal.Dispatch(pageCaller, false);

			//Destroy this gameobject
			GameObject.Destroy(this.gameObject);
		}




	}

}
