// Networking's part of the scene tables: the main scene's message box (its buttons carry caption labels and answer
// it); the login prefabs, their buttons joined to the views' handlers; the achievement list the login loads (one prefab
// per corporate setting) and its page (the real list lived in the Unity prefab).
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddNetworking ()
	{
		SceneChild ("main", "NetworkingMessage", true, go => {
			var view = go.GetComponent<NetworkingMessageView> ();
			go.AddComponent<UIPanel> ().depth = 30;
			foreach (UIButton button in new[] { view.okBtn, view.yesBtn, view.noBtn }) {
				GameObject label = new GameObject ("Label");
				label.transform.SetParent (button.transform, false);
				label.AddComponent<UILabel> ();
			}
			EventDelegate.Add (view.okBtn.onClick, view.OnPressOK);
			EventDelegate.Add (view.yesBtn.onClick, view.OnPressYes);
			EventDelegate.Add (view.noBtn.onClick, view.OnPressNo);
		}, typeof(NetworkingMessageView));
		// the login choices; the name prompt: the typed name shows in its label, its OK (with the collider its view switches) submits it
		Prefab ("Networking/ui_login_ngui", go => {
			var view = go.GetComponent<LoginView> ();
			go.AddComponent<UIPanel> ().depth = 20;
			Button (view.guestLoginButton, view.OnClickLoginGuest);
			Button (view.fbLoginButton, view.OnClickLoginFBUser);
			Button (view.createNewUserButton, view.OnClickCreateUser);
		}, typeof(LoginView));
		Prefab ("Networking/ui_login_username_ngui", go => {
			var view = go.GetComponent<LoginUsernameView> ();
			EventDelegate.Add (view.textField.onChange, view.OnChangeTextField);
			Button (view.okButton.gameObject, view.OnClickSubmitUsername);
		}, typeof(LoginUsernameView));
		foreach (string path in new[] { "AchievementLookUpPrefab", "AchievementLookUpPrefabTelnotix", "AchievementLookUpPrefabMirizo" })
			Prefab (path, go => go.GetComponent<AchievementListLookUp> ().achievementData = new[] {
				Achievement ("You Already", "Complete 3 achievements.", 3, REWARD_TYPE.RUBY, 1),
				Achievement ("Yuppie", "Be rich for a day.", 1, REWARD_TYPE.GOLD, 100),
				Achievement ("Is There A Problem? ", "Stay away for a week.", 1, REWARD_TYPE.GOLD, 100),
				Achievement ("Rich", "Earn 500 coins.", 500, REWARD_TYPE.GOLD, 100, ACHIEVEMENT_DEPENDENCY.GOLD),
				Achievement ("Hoarder", "Keep 30 items in storage.", 30, REWARD_TYPE.ASPARAGUS, 5, ACHIEVEMENT_DEPENDENCY.STORAGE_COUNT),
				Achievement ("Breeder", "Own 3 creatures.", 3, REWARD_TYPE.COMMON_TOKEN, 1, ACHIEVEMENT_DEPENDENCY.CRITTER_COUNT),
				Achievement ("Three Stars", "Get a 3-star creature.", 1, REWARD_TYPE.RUBY, 1, ACHIEVEMENT_DEPENDENCY._3STAR),
				Achievement ("Four Stars", "Get a 4-star creature.", 1, REWARD_TYPE.RUBY, 2, ACHIEVEMENT_DEPENDENCY._4STAR),
				Achievement ("Five Stars", "Get a 5-star creature.", 1, REWARD_TYPE.RUBY, 3, ACHIEVEMENT_DEPENDENCY._5STAR),
				Achievement ("Creature Collector", "Obtain every creature.", CritterLookup.CritterReference ().Count, REWARD_TYPE.EXOTIC_TOKEN, 1, ACHIEVEMENT_DEPENDENCY.OBTAIN_ALL_CRITTER),
				Achievement ("Trainer", "Raise a creature to level 10.", 10, REWARD_TYPE.PIZZA, 2, ACHIEVEMENT_DEPENDENCY.CRITTER_LEVEL),
				Achievement ("Master Trainer", "Raise 10 creatures to level 20.", 10, REWARD_TYPE.RARE_TOKEN, 1, ACHIEVEMENT_DEPENDENCY.CRITTER_LEVEL20),
				Achievement ("Spring Leader", "Beat the Enigmatic Spring's boss.", 1, REWARD_TYPE.RUBY, 1, ACHIEVEMENT_DEPENDENCY.ENIGMATIC_LEADER),
			}, typeof(AchievementListLookUp));
		// the achievements page (the hub's achievement icon opens it) lists each achievement with its AchievementItem;
		// an item's reward panels hold a sprite and a label per reward, its claim button a collider, and its "item
		// received" pop-up carries ItemResult (the item's view reference is set when it is filled); the page's close button
		Prefab ("ui_achievements_ngui", go => {
			var view = go.GetComponent<AchievementsView> ();
			view.critterExperienceGO = Resources.Load<GameObject> ("AchievementItem");
			Button (Blanks (go, "closeBtn", 1) [0], view.OnClickClose);
		}, typeof(AchievementsView));
		Prefab ("AchievementItem", go => {
			var item = go.GetComponent<AchievementItem> ();
			Object.DestroyImmediate (FieldOf<AchievementsView> (item, "achievementsView").gameObject);
			foreach (var panel in new[] { (item.OneReward, 1), (item.twoReward, 2) })
				foreach (GameObject reward in Blanks (panel.Item1, "reward", panel.Item2)) {
					reward.AddComponent<UISprite> ();
					Blanks (reward, "label", 1) [0].AddComponent<UILabel> ();
				}
			Button (item.claimButton.gameObject, item.ClickedClaim);
			Blanks (item.itemResultGO, "sprite", 1) [0].AddComponent<UISprite> ();
			item.itemResultGO.AddComponent<ItemResult> ();
		}, typeof(AchievementItem));
	}

	static AchievementData Achievement (string name, string description, int goal, REWARD_TYPE reward, int quantity, params ACHIEVEMENT_DEPENDENCY[] dependency)
	{
		return new AchievementData { name = name, description = description, maxQuestProgress = goal, achievementDependency = dependency,
			rewardQuantity = new[] { new RewardAndQuantity { rewardType = reward, quantity = quantity } } };
	}
}
