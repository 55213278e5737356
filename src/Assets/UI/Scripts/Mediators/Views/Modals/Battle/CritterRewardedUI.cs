/*
 * Fills one critter's entry on the battle reward screen. InitCritterForRewards sets the name and
 * icon from the type lookup and hides the skill area. DisplaySkillLearned later reveals that area
 * with a new skill icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace zalsario
{
	public class CritterRewardedUI : MonoBehaviour 
	{
		public ICritter critter = null;			//Storing critter data for the rewarded critter
		public UISprite critterAvatar;
		public UILabel critterName;
		public UILabel expGained;
		public UILabel critterExp;
		public Transform skillLearnedParent;
		public UILabel acquiredLbl;
		public UIProgressBar expProgressBar;
		public UIProgressBar expProgressBarLining;

		/// <summary>
		/// Holds the current skill icon instance. A repeat DisplaySkillLearned call destroys it
		/// first, so at most one icon shows.
		/// </summary>
		public GameObject skillLearned = null;

		public void InitCritterForRewards(ICritter critter)
		{
			this.critter = critter;

			ICritterTypeLookup lookup = CritterLookup.CritterReference(critter.type);

			critterName.text = critter.name;

			critterAvatar.spriteName = lookup.urlIcon;

			//skill learned should be disabled at first
			NGUITools.SetActive(acquiredLbl.gameObject, false);
			NGUITools.SetActive(skillLearnedParent.gameObject, false);
		}
			
		public void DisplaySkillLearned(GameObject skill, string skillName)
		{
			NGUITools.SetActive(acquiredLbl.gameObject, true);
			NGUITools.SetActive(skillLearnedParent.gameObject, true);

			if(skillLearned)
			{
				Destroy(skillLearned);
			}

			// The icon is created at the origin, then parented and reset to unit scale and zero
			// local position so it sits on the parent's origin.
			skillLearned = Instantiate(skill, Vector3.zero, Quaternion.identity) as GameObject;
			skillLearned.transform.parent = skillLearnedParent;
			skillLearned.transform.localScale = Vector3.one;
			skillLearned.transform.localPosition = Vector3.zero;

			// The skill prefab must carry a UISprite, or the next line throws.
			UISprite sprite = skillLearned.GetComponent<UISprite>();
			sprite.spriteName = skillName;
		}

		public void ChangeProgressBarLining()
		{
			// Copies the main bar's fill to the lining bar and redraws the lining at once.
			expProgressBarLining.value = expProgressBar.value;
			expProgressBarLining.ForceUpdate();
		}
	}
}
