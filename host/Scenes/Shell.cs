// The shell's part of the scene tables: the main scene's notification and Lantevia plug-in objects (MainBootstrap
// destroys "LanteviaPlugin" unless the corporate setting is LANTEVIA), and a scene per networking tester, as the
// testers' own Unity scenes held them.
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddShell ()
	{
		// the assistant's atlases hold the NPC sprites its dialogs size themselves by; its "item received" pop-up and
		// drag hint carry ItemResult; the cover and the dialogs show with assistantGO: a tap on the cover closes, the
		// yes/no box holds the yes and no buttons
		Prefab ("ui_assistant_ngui", go => {
			go.tag = "assistant";
			var view = go.GetComponent<AssistantView> ();
			Transform shown = go.transform.Find ("assistantGO"), yesNo = go.transform.Find ("yesNoDialogBox");
			foreach (string part in new[] { "cover", "yesNoDialogBox", "okDialogBox" })
				go.transform.Find (part).SetParent (shown, false);
			view.yesBtn.transform.SetParent (yesNo, false);
			Button (view.yesBtn, view.OnClickYes);
			Button (Blanks (yesNo.gameObject, "noBtn", 1) [0], view.OnClickNo);
			Button (view.cover, view.OnClickClose);
			foreach (string atlas in new[] { "assistantAtlas", "merchantAtlas" })
				go.transform.Find (atlas).GetComponent<UIAtlas> ().spriteList.AddRange (new[] { "encouraging", "happy", "sad", "surprised", "worried" }
					.Select (e => new UISpriteData { name = "npc_asst_" + e, width = 256, height = 256 }));
			foreach (string pop in new[] { "itemResultGO", "tutorialDrag" }) {
				var item = go.transform.Find (pop).gameObject;
				Blanks (item, "sprite", 1) [0].AddComponent<UISprite> ();
				item.AddComponent<ItemResult> ();
			}
		}, typeof(AssistantView));
		SceneChild ("main", "PushNotification", true, typeof(PushNotificationView));
		SceneChild ("main", "LanteviaPlugin", true, typeof(LanteviaPluginView));
		// the plug-in's popups (InstantiatePopUpCommand loads Lantevia/prefabs/<name>); a popup's UIButton sends its main action
		Prefab ("Lantevia/prefabs/RegistrationPopup", go => Button (go, go.GetComponent<RegistrationView> ().Submit), typeof(RegistrationView));
		Prefab ("Lantevia/prefabs/VerificationPopup", go => Button (go, go.GetComponent<VerificationPopUpView> ().Submit), typeof(VerificationPopUpView));
		Prefab ("Lantevia/prefabs/JoinNowPopup", go => { go.GetComponent<JoinNowPopUpView> ().popUpType = POPUP_TYPE.JOIN_NOW; Button (go, go.GetComponent<JoinNowPopUpView> ().CheckSubscriptionStatus); }, typeof(JoinNowPopUpView));
		Prefab ("Lantevia/prefabs/CongratulationsPopUp", go => { go.GetComponent<CongratulationsPopUpView> ().popUpType = POPUP_TYPE.CONGRATULATIONS; Button (go, go.GetComponent<CongratulationsPopUpView> ().PlayNow); }, typeof(CongratulationsPopUpView));
		Prefab ("Lantevia/prefabs/SubscriptionErrorPopup", go => Button (go, go.GetComponent<SubscriptionErrorPopUpView> ().UnloadWindow), typeof(SubscriptionErrorPopUpView));
		Prefab ("Lantevia/prefabs/NetworkErrorPopup", go => Button (go, go.GetComponent<NetworkErrorPopUpView> ().UnloadWindow), typeof(NetworkErrorPopUpView));
		Prefab ("Lantevia/prefabs/MysteryBox", go => Button (go, go.GetComponent<MysteryBoxView> ().UnloadWindow), typeof(MysteryBoxView));
		Prefab ("Lantevia/prefabs/InsufficientLoadPopUp", go => { go.GetComponent<InsufficientLoadPopUpView> ().popUpType = POPUP_TYPE.INSUFFICIENT_LOAD; Button (go, go.GetComponent<InsufficientLoadPopUpView> ().DestroyPopUp); }, typeof(InsufficientLoadPopUpView));
		Prefab ("Lantevia/prefabs/DailyRewards", go => { go.GetComponent<DailyRewardsPopUpView> ().popUpType = POPUP_TYPE.DAILY_REWARD; Button (go, go.GetComponent<DailyRewardsPopUpView> ().ClaimReward); }, typeof(DailyRewardsPopUpView));
		// the pages: credits (a tap on the page closes it), terms (its scroll view's panel, its buttons' colliders) and the
		// lore (five backgrounds, the animation's part triggers, a collider for the tap that skips)
		Prefab ("ui_credits_ngui", go => Button (go, go.GetComponent<CreditsUIView> ().HideCredits), typeof(CreditsUIView));
		Prefab ("ui_terms_ngui", go => {
			var view = go.GetComponent<TermsUIView> ();
			view.scrollView.gameObject.AddComponent<UIPanel> ();
			view.acceptButton.gameObject.AddComponent<BoxCollider> ();
			view.declineButton.gameObject.AddComponent<BoxCollider> ();
		}, typeof(TermsUIView));
		Prefab ("ui_lore", go => {
			var view = go.GetComponent<LoreViewNew> ();
			go.AddComponent<BoxCollider> ();
			view.animatedLore.gameObject.AddComponent<LoreAnimationTriggers> ();
			for (int i = 0; i < 5; i++) {
				var bg = new GameObject ("bg" + i).AddComponent<UITexture> ();
				bg.transform.SetParent (go.transform, false);
				view.background.Add (bg.gameObject);
			}
		}, typeof(LoreViewNew));
		// the main scene's ad manager (Chartboost, no in-play icon) and Google Analytics' object, which MainBootstrap
		// destroys for the brands without metrics
		SceneChild ("main", "ChartBoost", true, go => go.GetComponent<ChartBoostAppManager> ().inPlayIcon = null, typeof(ChartBoostAppManager));
		SceneChild ("main", "GAv3", true, typeof(GoogleAnalyticsV3));
		// the in-game ads page (LoadIngameAdsCommand): four pages, each a texture holding the button (AdsButton) that
		// leads to its ad's window, the whole-screen ad's texture and its button, the close button
		Prefab ("ui_ingame_ads", go => {
			var view = go.GetComponent<IngameAdsView> ();
			view.numberOfPages = Blanks (go, "page", 4);
			foreach (GameObject page in view.numberOfPages) {
				page.AddComponent<UITexture> ();
				GameObject button = Blanks (page, "button", 1) [0];
				Button (button, button.AddComponent<AdsButton> ().OnClickAds);
			}
			Blanks (view.wholeScreenAd, "texture", 1) [0].AddComponent<UITexture> ();
			Button (view.wholeScreenAd, view.ClickWholeScreenAds);
			Button (view.closeButton, view.OnClickCLoseBtn);
		}, typeof(IngameAdsView));
		// the event scheduler's object: its mediator keeps the item and boss events the battle rewards report
		SceneChild ("main", "EventScheduler", true, typeof(EventSchedulerView));
		Engine.AddScene ("networking_tester", () => new GameObject ("NetworkingTester").AddComponent<NetworkingTester> ());
		// the backend tester waits for a login, which the networking tester beside it makes; the ZalsaRio tester runs online
		Engine.AddScene ("backend_tester", () => {
			new GameObject ("NetworkingTester").AddComponent<NetworkingTester> ();
			new GameObject ("NetworkingBackendTester").AddComponent<NetworkingBackendTester> ();
		});
		Engine.AddScene ("zalsario_tester", () => new GameObject ("NetworkingZalsaRioTester").AddComponent<NetworkingZalsaRioTester> ().useNetworking = true);
	}
}
