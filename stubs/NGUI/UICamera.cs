// Stand-in for NGUI's UICamera (NGUI isn't here): no raycasts; a host or test calls Click/Press/DragAndDrop on a GameObject and the NGUI messages (OnPress, OnClick, OnDragStart, OnDrag, OnDragEnd, OnDrop) are sent to it as NGUI does.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public static VoidDelegate onClick;
	public static VectorDelegate onDrag;
	public static RaycastHit lastHit;
	public static int dragCount;
	public static GameObject hoveredObject;

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	public static void Press(GameObject go, bool pressed)
	{
		if (go == null) return;
		hoveredObject = go;
		lastHit = new RaycastHit { point = go.transform.position, collider = go.GetComponent<Collider>() };
		Notify(go, "OnPress", pressed);
	}

	public static void Click(GameObject go)
	{
		if (go == null) return;
		Press(go, true);
		Press(go, false);
		Notify(go, "OnClick", null);
		if (onClick != null) onClick(go);
	}

	public static void DragAndDrop(GameObject go, Vector2 delta, GameObject surface)
	{
		if (go == null) return;
		Press(go, true);
		dragCount++;
		Notify(go, "OnDragStart", null);
		Notify(go, "OnDrag", delta);
		if (onDrag != null) onDrag(go, delta);
		hoveredObject = surface;
		Notify(go, "OnDragEnd", null);
		dragCount--;
		Notify(surface, "OnDrop", go);
		Notify(go, "OnPress", false);
	}
}
