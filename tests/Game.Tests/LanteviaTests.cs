using System.Reflection;
using UnityEngine;
using Xunit;
using zalsario;

// main with LANTEVIA → the registration plug-in → registration, verification and join-now popups → the Lantevia stand-in
public class LanteviaTests : GameTest
{
	const string Number = "639171234567";

	public LanteviaTests ()
	{
		GameScenes.settings.corporateSettings = CORPORATE_SETTINGS.LANTEVIA;
		Open ("main", 30);
		Get<IPlayer> ().questProgress = new[] { new[] { 2, 2, 2, 2, 2 } }; // the first region won
		Click ("main/ui_game_sceen_ngui(Clone)", 150);
		// the hub's shop asks a player not yet registered to register
		UICamera.Click (Find ("ui_hub/ui_hub_ngui(Clone)/shopButton"));
		Engine.Step (2);
		Submit ("RegistrationPopup", Number);
	}

	static GameObject Popup (string name)
	{
		Transform t = Find ("main").transform.Find (name + "(Clone)");
		return t == null ? null : t.gameObject;
	}

	static void Submit (string popup, string text)
	{
		GameObject go = Popup (popup);
		go.GetComponentInChildren<UIInput> ().value = text;
		UICamera.Click (go);
		Engine.Step (3);
	}

	// the texted code entered, then the join-now pressed while the carrier reports this subscription status for the number
	static void Join (string status)
	{
		Submit ("VerificationPopup", LanteviaHandler.Instance.sentCodes [Number]);
		LanteviaHandler.Instance.TestSetSubscriptionStatus (Number, status);
		Press ("JoinNowPopup");
	}

	static void Press (string popup)
	{
		UICamera.Click (Popup (popup));
		Engine.Step (3);
	}

	[Fact]
	public void ATextedCodeVerifiesTheNumberAndASubscriptionEarnsCongratulations ()
	{
		Assert.Null (Popup ("RegistrationPopup"));
		Join ("1");

		Assert.Null (Popup ("VerificationPopup"));
		Assert.True (LanteviaPluginView.Instance.isRegistered ());
		Assert.Null (Popup ("JoinNowPopup"));
		Assert.True (LanteviaPluginView.Instance.isSubscribed ());
		int gems = Get<IPlayer> ().gems;
		Press ("CongratulationsPopUp");

		Assert.Null (Popup ("CongratulationsPopUp"));
		Assert.Equal (gems + 50, Get<IPlayer> ().gems);
	}

	// the carrier reports insufficient load for the number: its popup replaces the join-now, and its close removes it
	[Fact]
	public void AnInsufficientLoadIsShownAndItsCloseRemovesIt ()
	{
		Join ("3");

		Assert.Null (Popup ("JoinNowPopup"));
		Press ("InsufficientLoadPopUp");
		Assert.Null (Popup ("InsufficientLoadPopUp"));
		Assert.False (LanteviaPluginView.Instance.isSubscribed ());
	}

	[Fact]
	public void AWrongCodeIsAnsweredByTheAssistantAndKeepsTheVerificationOpen ()
	{
		Submit ("VerificationPopup", "000000");

		var assistant = Object.FindObjectOfType<AssistantView> ();
		var text = (UILabel)typeof(AssistantView).GetField ("assistantText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (assistant);
		Assert.Equal ("The code you entered is invalid!", text.text);
		Assert.NotNull (Popup ("VerificationPopup"));
		Assert.False (LanteviaPluginView.Instance.isRegistered ());
	}

	// a subscribed player wins the first quest stage: the carrier draws a load prize and the hub shows the mystery box
	[Fact]
	public void AWonStageDrawsTheMysteryBoxForASubscribedPlayer ()
	{
		Join ("1");
		Press ("CongratulationsPopUp");
		// the first stage: the trained critter picked, started, each countdown tapped away till the battle's end
		ToTheQuest (1);
		LanteviaHandler.Instance.TestFixNextDraw ("L10");
		PlayStage (1);
		Fight ();
		Engine.Step (200);

		Assert.NotNull (Popup ("MysteryBox"));
	}
}
