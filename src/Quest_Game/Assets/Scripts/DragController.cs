using UnityEngine;

namespace zalsario
{
	public class DragController : MonoBehaviour {

		float mousePositionX;
		float mousePositionY;
		
		public void Drag(){
			Debug.Log ("On Mouse Down!"); 
			// Uses the mouse position from the last Update, in screen pixels, as a local position.
			transform.localPosition = new Vector3(mousePositionX, mousePositionY, 0f);

		}

		// Update is called once per frame
		void Update () {

			// Update the current mose position each frame
			mousePositionX = Input.mousePosition.x;
			mousePositionY = Input.mousePosition.y;
			
		}
	}
}
