/*
 * Fills an avatar widget for one critter. SetAvatar takes the sprite from whichever atlas holds
 * it, picks a portrait frame from that atlas's name, and shows or hides the level, hunger and
 * stress parts. Hunger and stress bars appear only under the TELNOTIX and MIRIZO settings. Under
 * those settings the critter is kept so Update can refresh both bars every frame.
 */
using UnityEngine;

namespace zalsario
{
	public class CritterAvatar : MonoBehaviour
	{
		public UIAtlas[] avatarAtlases;
		public UISprite avatar;
		public UISprite portrait;
		public UIProgressBar hungerPB;
		public UIProgressBar stressPB;
		public UILabel levelLbl;

		public GameObject levelContainer;
		public GameObject goHungerAndStress;

		public UILabel levelNumberLbl;

		/// <summary>
		/// Set only by SetAvatar under TELNOTIX or MIRIZO; while it is null, Update leaves the bars
		/// alone.
		/// </summary>
		ICritter critter = null;

		/// <summary>
		/// Sets the avatar.
		/// </summary>
		/// <param name="critterType">Critter type.</param>
		/// <param name="critter">Critter.</param>
		public void SetAvatar(string critterType, string level = "1", bool displayLevel = true, ICritter critter = null)
		{
			//show hunger and stress bars only for some corporate settings, else hide them
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				this.critter = critter;
				// Hidden before the displayLevel branch below, which never reactivates it, so
				// under these settings the level stays hidden.
				NGUITools.SetActive(levelContainer, false);
				if(critter != null)
				{	
					// Takes the distance from 100 and divides by 100, so a hunger of 100 empties
					// the bar and a hunger of 0 fills it.
					hungerPB.value = Mathf.Abs(critter.GetHunger() - 100)/100;
					stressPB.value = Mathf.Abs(critter.GetStress() - 100)/100;
				}else{
					NGUITools.SetActive(goHungerAndStress, false);
				}

			}else{
				NGUITools.SetActive(goHungerAndStress, false);
			}

			if(critterType == "empty-portrait" || critterType == "locked-portrait")
			{
				avatar.spriteName = critterType;
				NGUITools.SetActive(levelContainer, false);	
				NGUITools.SetActive(portrait.gameObject, false);
			}
			else
			{
				// Only the first atlas that holds the sprite is used; if no atlas holds it,
				// avatar, portrait and level are left unchanged.
				foreach(UIAtlas atlas in avatarAtlases)
				{
					if(atlas.GetSprite(critterType) != null)
					{
						avatar.atlas = atlas;
						portrait.atlas = atlas;
						switch(atlas.name)
						{
							case "OneStarAvatarAtlas":
							case "TwoStarAvatarAtlas":
							case "ThreeStarAvatarAtlas":
								portrait.spriteName = "bav_com";
								break;
							case "FourStarAvatarAtlas":
								portrait.spriteName = "bav_uncom";
								break;
							case "FiveStarAvatarAtlas":
								portrait.spriteName = "bav_rare";
								break;
						}

						avatar.spriteName = critterType;
						if(displayLevel)
						{
							levelNumberLbl.text = level;	
							UpdateLevelPosition(level);
						}
						else
						{
							NGUITools.SetActive(levelContainer, false);
						}
						break;
					}
				}
			}

		}

		void Update()
		{
			//update stress and hunger
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO)
			{
				if(critter != null)
				{	
					hungerPB.value = Mathf.Abs(critter.GetHunger() - 100)/100;
					stressPB.value = Mathf.Abs(critter.GetStress() - 100)/100;
				}
			}

		}

		/// <summary>
		/// Method for updating level position
		/// </summary>
		void UpdateLevelPosition(string level){
			// Throws on text that is not a number. A level of 12 passes the test 12 >= 10, so the
			// label moves to 29 units left of the number label's x. Levels below 10 leave the
			// position untouched.
			int num = System.Convert.ToInt32(level);

			//adjust alignment based on the level value
			if(num >= 10)
			{
				this.levelLbl.transform.localPosition = new Vector3(this.levelNumberLbl.transform.localPosition.x - 29, this.levelLbl.transform.localPosition.y, this.levelLbl.transform.localPosition.z);
			}
		}

	}

}
