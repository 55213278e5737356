// Networking's part of the scene tables: the main scene's message box (its buttons carry caption labels); the name
// prompt's OK button carries the collider its view switches; the achievement list the login loads (one prefab per
// corporate setting) holds the achievements the code names (the real list lived in the Unity prefab).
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
		}, typeof(NetworkingMessageView));
		Prefab ("Networking/ui_login_username_ngui", go => go.GetComponent<LoginUsernameView> ().okButton.gameObject.AddComponent<BoxCollider> (), typeof(LoginUsernameView));
		foreach (string path in new[] { "AchievementLookUpPrefab", "AchievementLookUpPrefabTelnotix", "AchievementLookUpPrefabMirizo" })
			Prefab (path, go => go.GetComponent<AchievementListLookUp> ().achievementData = new[] { "You Already", "Yuppie", "Is There A Problem? " }
				.Select (n => new AchievementData { name = n, maxQuestProgress = 1, rewardQuantity = new RewardAndQuantity[0], achievementDependency = new ACHIEVEMENT_DEPENDENCY[0] }).ToArray (),
				typeof(AchievementListLookUp));
	}
}
