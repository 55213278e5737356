/*
 * Makes an NGUI sprite clickable and, on click, centers its parent's UICenterOnChild on it.
 */
using UnityEngine;

[RequireComponent(typeof(UIEventTrigger))]
public class ClickThenCenter : MonoBehaviour {

	void Start () {
		// A trigger BoxCollider sized to the sprite's width and height is added only when none
		// exists, so a collider set up by hand is kept.
		if(this.gameObject.GetComponent<BoxCollider>()==null)
		{
			this.gameObject.AddComponent<BoxCollider>();
			this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
			this.gameObject.GetComponent<BoxCollider>().size = new Vector3(this.gameObject.GetComponent<UISprite>().localSize.x,
			                                                               this.gameObject.GetComponent<UISprite>().localSize.y,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		this.gameObject.transform.parent.GetComponent<UICenterOnChild>().CenterOn(this.transform);
	}
}
