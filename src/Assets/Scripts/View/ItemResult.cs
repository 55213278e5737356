using UnityEngine;

namespace zalsario
{
	// The "item received" pop-up (and the tutorial drag hint): shows a sprite, then tells animationEnd's listeners it is over.
	public class ItemResult : MonoBehaviour
	{
		public UISprite itemSprite;
		public AnimationEnd animationEnd;
		public string[] dragSpriteNames = { "special-token", "asparagus" };

		void Awake()
		{
			if (itemSprite == null)
			{
				itemSprite = GetComponentInChildren<UISprite>();
			}
			if (animationEnd == null)
			{
				animationEnd = GetComponentInChildren<AnimationEnd>();
			}
			if (animationEnd == null)
			{
				animationEnd = gameObject.AddComponent<AnimationEnd>();
			}
		}

		public void ChangeDragSprites(int index)
		{
			itemSprite.spriteName = dragSpriteNames[index];
		}
	}
}
