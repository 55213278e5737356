using UnityEngine;

/// <summary>
/// Camera clipper.  Maintains proper sizing for battle scene camera to only view the stage portion.
/// </summary>
public class CameraClipper : MonoBehaviour 
{
	/// <summary>
	/// Reference to background camera
	/// </summary>
	public Camera camRef;
	public Transform ULClipPos;				//Top left corner of camera frame
	public Transform LRClipPos;                                       //Bottom right corner of camera frame
	public UIRoot uiRoot;
	
	private Camera cam;

	void Start()
	{
		cam = GetComponent<Camera>();
		AdjustClipping();
	}

	/// <summary>
	/// Recomputed every frame, so the viewport follows screen size and anchor movement.
	/// </summary>
	void Update()
	{
		AdjustClipping();
	}
	
	private void AdjustClipping()
	{
		//Get ui anchor coordinates for clipping window
		Vector3 screenULClip = camRef.WorldToScreenPoint(ULClipPos.position);
		Vector3 screenLRClip = camRef.WorldToScreenPoint(LRClipPos.position);

		float clipScreenWidth = screenLRClip.x - screenULClip.x;
		float clipScreenHeight = screenULClip.y - screenLRClip.y;
		// Example: a 1024x768 screen with an 800x600 clip area gives offsets 112 and 84. The rect
		// becomes about (0.109, 0.109, 0.781, 0.781), which centers the clip area.
		float targetOffsetX = (Screen.width - clipScreenWidth) / 2;
		float targetOffsetY = (Screen.height - clipScreenHeight) / 2;

		// The clip height is taken as a fraction of the UI height and capped at 1.
		cam.orthographicSize = Mathf.Min(1, (clipScreenHeight / uiRoot.activeHeight));
		cam.rect = new Rect(targetOffsetX / Screen.width, 
		                    targetOffsetY / Screen.height,
		                    clipScreenWidth / Screen.width, 
		                    clipScreenHeight / Screen.height);
	}
}
