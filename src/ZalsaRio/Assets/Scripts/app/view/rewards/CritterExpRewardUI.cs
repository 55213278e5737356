/*
 * NGUI panel for one critter on the rewards screen. Init adds a small avatar and fills the labels,
 * the setters update the gained-experience text and the progress bar, and DidLevelUp plays
 * effects. currentlvl holds the level last shown, so effects play only when it rises.
 */
using UnityEngine;

namespace zalsario
{
	public class CritterExpRewardUI : MonoBehaviour {

		[SerializeField]
		private ICritter critter;
		[SerializeField]
		private UILabel critterName;
		[SerializeField]
		private UILabel critterLevel;
		[SerializeField]
		private UILabel critterExperience;
		[SerializeField]
		private UILabel experienceGained;
		[SerializeField]
		private UILabel leveledUpLbl;
		[SerializeField]
		private UIProgressBar expProgressBar;
		[SerializeField]
		private GameObject critterAvatarParent;
		[SerializeField]
		private UIAtlas[] skillAtlas;
		[SerializeField]
		private GameObject skillDisplayParent;
		[SerializeField]
		private UILabel skillName;
		[SerializeField]
		private UISprite skillIcon;
		[SerializeField]
		private ParticleSystem glitter;
		[SerializeField]
		private ParticleSystem shine;

		private int currentlvl;

		public void Init(ICritter critter,  int critterCurrentLevel) {
			this.critter = critter;
			currentlvl = critterCurrentLevel;

			GameObject avatarObject;
			CritterAvatar critterAvatar;

			ICritterTypeLookup ctl = CritterLookup.CritterReference(critter.type);

			avatarObject = NGUITools.AddChild(critterAvatarParent, (GameObject)Resources.Load("SmallCritterAvatar"));
			critterAvatar = avatarObject.GetComponent<CritterAvatar>();

			// The avatar's level comes from current experience, while the label shows the level
			// passed in.
			critterAvatar.SetAvatar(ctl.urlIcon, CritterSkillLookup.GetCritterLevel(critter.type, critter.experience).ToString(),false, critter);
			critterLevel.text = currentlvl.ToString();
			critterName.text = critter.name;

		}
		public void InitSkill(string critterType, int skillIndex)
		{
			NGUITools.SetActive(skillDisplayParent,true);
			ICritterTypeLookup ctl = CritterLookup.CritterReference(critterType);
			skillName.text = ctl.skills[skillIndex].skillName;
			// Atlases are indexed by skillIndex - 1, so skillIndex must be at least 1.
			skillIcon.atlas = skillAtlas[skillIndex-1];
			skillIcon.spriteName = ctl.skills[skillIndex].urlSkillIcon;
		}
		/// <summary>
		/// Only the text is used; value is ignored.
		/// </summary>
		public void SetExperienceGained(string newVal, float value) {
			experienceGained.text = newVal +" exp!";
		}
		
		public void SetCritterExperience(string newVal){
		}
		
		public void SetExperienceProgressBar(float newVal) {
			expProgressBar.value = newVal;
			expProgressBar.ForceUpdate();
		}
		/// <summary>
		/// The label always shows the given level. Reaching exactly 5 reveals skill 1 and reaching
		/// exactly 10 reveals skill 2, so a jump past those levels reveals nothing.
		/// </summary>
		public void DidLevelUp (int level)
		{
			critterLevel.text = level.ToString ();
			if (currentlvl < level) {
				glitter.gameObject.SetActive (true);
				glitter.Play ();
				shine.gameObject.SetActive (true);
				shine.Play ();
				NGUITools.SetActive (leveledUpLbl.gameObject, true);
				currentlvl = level;
				if(level == 5)
				{
					InitSkill(critter.type,1);
				}
				else if(level == 10)
				{
					InitSkill(critter.type,2);
				}
			}
		}
	}

}
