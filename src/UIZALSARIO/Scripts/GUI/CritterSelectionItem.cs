/*
 * Portrait button for one critter in a selection list. InitCritterItem adds a small avatar prefab
 * as a child and fills it with the critter's icon and its computed level. The press and release
 * handlers record the pressed index in shared static fields and raise an event that carries the
 * index. Two tween helpers lift the portrait and drop it back.
 */
using System;
using UnityEngine;


namespace zalsario
{
	public class CritterSelectionItem : StorageCritterItem
	{
		// We can support more events for other types..
		public delegate void OnClickCritter (int critterIndex);

		public event OnClickCritter OnClickCritterEvent;
		private GameObject	playerCritters;
		internal bool		isSelected;
		internal bool		showingStats;
		/// <summary>
		/// Static, so it is shared by every item and by CritterSelectionUI.OnPressCritter, and
		/// holds only the index of whichever button was pressed last.
		/// </summary>
		public static int	currentClicked;
		public static bool	isClickedPlayer;

		/// <param name="buttonType">Button Type</param>
		/// <param name="critterIndex">Critter Index.</param>
		/// <param name="critter">Critter.</param>
		public void InitCritterItem (BUTTON_TYPE buttonType, int critterIndex = -1, ICritter critter = null)
		{
			GameObject miniCritter = NGUITools.AddChild (gameObject, Resources.Load ("SmallCritterAvatar") as GameObject);
			CritterAvatar avatar = miniCritter.GetComponentInChildren <CritterAvatar> ();

			this.buttonType = buttonType;
			this.critterIndex = critterIndex;
			this.critter = critter;

			ICritterTypeLookup lookupCritter = CritterLookup.CritterReference (critter.type);

			switch (buttonType)
			{
			case BUTTON_TYPE.CRITTER:
				// The level shown is derived from the critter's type and experience by
				// CritterSkillLookup.
				avatar.SetAvatar (lookupCritter.urlIcon, CritterSkillLookup.GetCritterLevel(critter.type,critter.experience).ToString(),true,critter);
				break;
			default:
				Debug.Log ("BUTTON TYPE NOT APPLICABLE");
				break;
			}
		}

		public void OnPressCritter ()
		{
			currentClicked = critterIndex;
			// A press from this list always marks the pressed critter as the player's own.
			isClickedPlayer = true;
		}

		/// <summary>
		/// Equals to OnClick...
		/// </summary>
		public void OnReleaseCritterBtn ()
		{
			if (OnClickCritterEvent != null)
			{
				OnClickCritterEvent (critterIndex);
			}
		}

		public void CritterPortraitRise ()
		{
			TweenPosition twPos = gameObject.GetComponent <TweenPosition> ();

			float floatInitX = gameObject.transform.localPosition.x;

			// Resetting and forcing tweenFactor to 0 restarts the rise from the bottom even if a
			// tween is mid-play. Keeping the current x means only y moves, from 0 to 15.
			twPos.ResetToBeginning ();
			twPos.tweenFactor = 0;
			twPos.from = new Vector3 (floatInitX, 0f, 0f);
			twPos.to = new Vector3 (floatInitX, 15f, 0f);
			twPos.duration = .2f;
			twPos.PlayForward ();
		}

		public void CritterPortraitReturn ()
		{
			TweenPosition twPos = gameObject.GetComponent <TweenPosition> ();

			float floatInitX = gameObject.transform.localPosition.x;

			twPos.ResetToBeginning ();
			// Factor 1 with PlayReverse runs the same 0-to-15 tween backwards, so the portrait
			// goes from 15 back to 0 in 0.2 seconds.
			twPos.tweenFactor = 1;
			twPos.from = new Vector3 (floatInitX, 0f, 0f);
			twPos.to = new Vector3 (floatInitX, 15f, 0f);
			twPos.duration = .2f;
			twPos.PlayReverse ();
		}
	}
}
