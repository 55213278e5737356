using UnityEngine;

namespace zalsario
{
	// a skill's description box in the critter profiles: name, description and icon of one CritterSkill
	public class CritterSkillDescUI : MonoBehaviour
	{
		public UILabel skillNameLbl;
		public UILabel skillDescLbl;
		public UISprite skillIcon;
		public CritterSkill skill { get; private set; }

		public void Init(string skillName, string description, string iconUrl, CritterSkill critterSkill)
		{
			skill = critterSkill;
			if (skillNameLbl != null) skillNameLbl.text = skillName;
			if (skillDescLbl != null) skillDescLbl.text = description;
			if (skillIcon != null) skillIcon.spriteName = iconUrl;
		}
	}
}
