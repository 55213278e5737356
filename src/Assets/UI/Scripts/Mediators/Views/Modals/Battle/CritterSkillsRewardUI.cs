/*
 * Shows a skill reward card for a critter type. Init looks up the type and sets the portrait and
 * the frame chosen by star rating. It then sets the skill's name, description and icon, with the
 * icon atlas taken from the serialized array.
 */
using UnityEngine;

namespace zalsario
{
	public class CritterSkillsRewardUI : MonoBehaviour 
	{
		[SerializeField]
		private UILabel skillName;

		[SerializeField]
		private UILabel skillDescription;

		[SerializeField]
		private UISprite critterFrame;
		
		[SerializeField]
		private UISprite critterImage;

		[SerializeField]
		private UIAtlas[] skillAtlas;

		[SerializeField]
		private UISprite skillIcon;

		[SerializeField]
		private UISprite skillIconShadow;

		public void Init(string critterType, int skillIndex)
		{
			ICritterTypeLookup lookup = CritterLookup.CritterReference(critterType);

			critterImage.spriteName = lookup.urlIcon;
			DisplayFrameBaseOnStarRanking(lookup.typeStarRating);

			// skillIndex indexes the lookup's skills directly, so it must be below the skill
			// count.
			skillName.text = lookup.skills[skillIndex].skillName;
			skillDescription.text = lookup.skills[skillIndex].description;

			// The atlas index is one lower than the skills index: skillIndex 2 reads skills[2] but
			// skillAtlas[1]. So skillIndex must be at least 1.
			skillIcon.atlas = skillAtlas[skillIndex - 1];
			skillIconShadow.atlas = skillAtlas[skillIndex - 1];

			skillIcon.spriteName = lookup.skills[skillIndex].urlSkillIcon;
			skillIconShadow.spriteName = lookup.skills[skillIndex].urlSkillIcon;
		}

		//4 stars - uncommon frame, 5 stars - rare frame, otherwise common frame
		private void DisplayFrameBaseOnStarRanking(int starCount)
		{
			switch (starCount) 
			{
			case 4:
				critterFrame.spriteName = "bav_uncom";
				break;

			case 5:
				critterFrame.spriteName = "bav_rare";
				break;

			default:
				critterFrame.spriteName = "bav_com";
				break;
			}
		}
	}
}
