// Networking's part of the scene tables: the main scene's message box (its buttons carry caption labels and answer
// it); the login prefabs, their buttons joined to the views' handlers; the achievement list the login loads (one prefab
// per corporate setting) holds the achievements the code names (the real list lived in the Unity prefab).
using System.Linq;
using UnityEngine;
using zalsario;

public static partial class GameScenes
{
	static partial void AddNetworking ()
	{
		SceneChild ("main", "NetworkingMessage", true, go => {
			var view = go.GetComponent<NetworkingMessageView> ();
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
			Prefab (path, go => go.GetComponent<AchievementListLookUp> ().achievementData = new[] { "You Already", "Yuppie", "Is There A Problem? " }
				.Select (n => new AchievementData { name = n, maxQuestProgress = 1, rewardQuantity = new RewardAndQuantity[0], achievementDependency = new ACHIEVEMENT_DEPENDENCY[0] }).ToArray (),
				typeof(AchievementListLookUp));
	}
}
