/*
 * Greys out or restores a button and everything beneath it, including inactive objects, in one
 * pass over the child hierarchy. DisableButton turns off each CCButtonBehavior, paints sprites,
 * animated colors and labels gray, and disables the Collider on buttonBg. EnableButton reverses
 * each step using defaultColor. A label named ApTimerLabel gets its own pair of colors, darkBlue
 * when disabled and cyan when enabled.
 */
using UnityEngine;

namespace zalsario
{
	public class CommonUIBtn : MonoBehaviour {

		public UISprite buttonBg;

		public Color defaultColor = Color.white;
		public Color cyan = new Color(0.6745098f,.9882353f,1.0f,1.0f);
		Color darkBlue = new Color(0.29803923f, 0.3647059f, 0.6117647f, 1f);

		public void DisableButton()
		{
			// The array includes this object itself and is flat, so the name test skips only the
			// object called shadow; its children are still recoloured.
			foreach(Transform tr in this.gameObject.GetComponentsInChildren<Transform>(true))
			{
				if(tr.name != "shadow")
				{
					CCButtonBehavior ccbtnBeh = tr.GetComponent<CCButtonBehavior>();

					//disable CCButtonBehavior
					if(ccbtnBeh)
						ccbtnBeh.enabled = false;

					//set greyscale effect
					UISprite spriteBg = tr.GetComponent<UISprite>();
					if(spriteBg)
						spriteBg.color = Color.gray;

					AnimatedColor animColor = tr.GetComponent<AnimatedColor>();
					if(animColor)
						animColor.color = Color.gray;

					//set label color to gray
					UILabel lbl = tr.GetComponent<UILabel>();
					if(lbl){
						if(lbl.name == "ApTimerLabel")
						{
							lbl.color = darkBlue;
						}else{
							lbl.color = Color.gray;
						}
					}
				}
			}

			//	disable button Collider
			buttonBg.GetComponent<Collider>().enabled = false;
		}

		public void EnableButton()
		{
			foreach(Transform tr in this.gameObject.GetComponentsInChildren<Transform>(true))
			{
				if(tr.name != "shadow")
				{
					CCButtonBehavior ccbtnBeh = tr.GetComponent<CCButtonBehavior>();

					//enable CCButtonBehavior
					if(ccbtnBeh)
						ccbtnBeh.enabled = true;

					//remove greyscale effect
					UISprite spriteBg = tr.GetComponent<UISprite>();
					// Sets defaultColor rather than whatever color the sprite had before
					// DisableButton, so every sprite ends up the same color.
					if(spriteBg)
						spriteBg.color = defaultColor;
				
					AnimatedColor animColor = tr.GetComponent<AnimatedColor>();
					if(animColor)
						animColor.color = defaultColor;

					//set label color to white
					UILabel lbl = tr.GetComponent<UILabel>();
					if(lbl){
						if(lbl.name == "ApTimerLabel")
						{
							lbl.color = cyan;
						}else{
							lbl.color = defaultColor;
						}
					}
					
				}	
			}
			
			//	enable button Collider
			buttonBg.GetComponent<Collider>().enabled = true;
		}
	}

}
