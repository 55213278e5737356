/*
 * Holds the region window's labels and sprite. CloseWindow destroys the window object.
 */
using UnityEngine;

public class RegionDescUI : MonoBehaviour
{
	public UILabel regionName;
	public UILabel regionDesc;
	public UISprite regionSprite;
	
	public void CloseWindow() {
		Destroy (gameObject);
	}
}
