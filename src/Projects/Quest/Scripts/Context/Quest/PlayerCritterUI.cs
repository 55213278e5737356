/*
 * Unity component holding serialized label and sprite fields for a player critter's name and
 * avatar, with no logic.
 */
using UnityEngine;

public class PlayerCritterUI : MonoBehaviour {

	public UILabel critterName;
	public UISprite critterAvatar;

}
