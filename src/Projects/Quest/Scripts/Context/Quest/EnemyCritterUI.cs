/*
 * Unity component whose only content is a serialized sprite field for an enemy critter's avatar;
 * it has no behaviour of its own.
 */
using UnityEngine;

public class EnemyCritterUI : MonoBehaviour {

	public UISprite critterAvatar;

}
