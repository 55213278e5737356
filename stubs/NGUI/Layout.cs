// Stand-in for NGUI's layout and dragging (NGUI isn't here): grid layout, scroll views moved by drags, centering, wrapping and drag-and-drop.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool hideInactive = true;

	protected void Start() { Reposition(); }

	public List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}

	public void Reposition() { Lay(GetChildList()); }

	public bool RemoveChild(Transform t)
	{
		List<Transform> list = GetChildList();
		if (!list.Remove(t)) return false;
		Lay(list);
		return true;
	}

	void Lay(List<Transform> list)
	{
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }
	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public bool isDragging { get; private set; }
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	public Vector3 Restrict(Vector3 d)
	{
		if (movement == Movement.Horizontal) d.y = 0f; else if (movement == Movement.Vertical) d.x = 0f;
		d.z = 0f;
		return d;
	}

	public void MoveRelative(Vector3 d)
	{
		transform.localPosition += d;
		UIPanel p = panel;
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - d.x, p.clipOffset.y - d.y);
	}

	public void Press(bool pressed) { if (!pressed) isDragging = false; }
	public void Drag(Vector2 delta) { if (!enabled) return; isDragging = true; MoveRelative(Restrict(new Vector3(delta.x, delta.y, 0f))); }

	public void ResetPosition()
	{
		isDragging = false;
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
		if (b.size == Vector3.zero) { MoveRelative(Restrict(new Vector3(p.clipOffset.x, p.clipOffset.y, 0f))); return; }
		int pv = (int)contentPivot;
		float fx = (pv % 3) * 0.5f, fy = 1f - (pv / 3) * 0.5f;
		Vector2 c = p.clipCenter;
		Vector3 clip = new Vector3(c.x + (fx - 0.5f) * p.baseClipRegion.z, c.y + (fy - 0.5f) * p.baseClipRegion.w, 0f);
		Vector3 content = new Vector3(b.center.x + (fx - 0.5f) * b.size.x, b.center.y + (fy - 0.5f) * b.size.y, 0f);
		MoveRelative(Restrict(clip - content));
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
	public OnCenterCallback onCenter;
	public GameObject centeredObject { get; private set; }

	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || sv.panel == null) return;
		Vector2 c = sv.panel.clipCenter;
		Transform best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 p = sv.transform.InverseTransformPoint(t.position);
			float d = (new Vector2(p.x, p.y) - c).sqrMagnitude;
			if (d < bestDist) { bestDist = d; best = t; }
		}
		if (best != null) CenterOn(best);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (target != null && sv != null && sv.panel != null)
		{
			Vector3 p = sv.transform.InverseTransformPoint(target.position);
			Vector2 c = sv.panel.clipCenter;
			sv.MoveRelative(sv.Restrict(new Vector3(c.x - p.x, c.y - p.y, 0f)));
		}
		centeredObject = target != null ? target.gameObject : null;
		if (onCenter != null) onCenter(centeredObject);
	}
}

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
	public int itemSize = 100, minIndex, maxIndex;
	public OnInitializeItem onInitializeItem;
	protected List<Transform> mChildren = new List<Transform>();

	protected bool horizontal { get { UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject); return sv == null || sv.movement != UIScrollView.Movement.Vertical; } }

	protected void Start() { SortBasedOnScrollMovement(); WrapContent(); }

	public void SortBasedOnScrollMovement()
	{
		bool h = horizontal;
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++) mChildren.Add(transform.GetChild(i));
		mChildren.Sort((a, b) => h ? a.localPosition.x.CompareTo(b.localPosition.x) : b.localPosition.y.CompareTo(a.localPosition.y));
		for (int i = 0; i < mChildren.Count; i++)
		{
			mChildren[i].localPosition = h ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(mChildren[i], i);
		}
	}

	public void WrapContent()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || sv.panel == null || mChildren.Count == 0) return;
		bool h = horizontal;
		Vector2 cc = sv.panel.clipCenter;
		Vector3 c = transform.InverseTransformPoint(sv.transform.TransformPoint(new Vector3(cc.x, cc.y, 0f)));
		float span = itemSize * mChildren.Count;
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float shift = -Mathf.Round((h ? pos.x - c.x : pos.y - c.y) / span) * span;
			if (shift == 0f) continue;
			if (h) pos.x += shift; else pos.y += shift;
			int real = Mathf.RoundToInt(h ? pos.x / itemSize : -pos.y / itemSize);
			if (minIndex != maxIndex && (real < minIndex || real > maxIndex)) continue;
			t.localPosition = pos;
			UpdateItem(t, i);
		}
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		bool h = horizontal;
		onInitializeItem(item.gameObject, index, Mathf.RoundToInt(h ? item.localPosition.x / itemSize : -item.localPosition.y / itemSize));
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView sv { get { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return scrollView; } }
	protected void OnPress(bool pressed) { if (sv != null) sv.Press(pressed); }
	protected void OnDrag(Vector2 delta) { if (sv != null) sv.Drag(delta); }
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = new Vector2(1f, 1f);
	public void Drag(Vector2 delta) { transform.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f); }
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
	protected void OnDrag(Vector2 delta) { if (draggableCamera != null && enabled) draggableCamera.Drag(delta); }
}

public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag, interactable = true;
	UIDragDropItem mDragged;
	bool mIsClone;

	protected void OnDragStart()
	{
		if (!interactable || !enabled) return;
		if (cloneOnDrag)
		{
			GameObject c = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			c.transform.localPosition = transform.localPosition;
			mDragged = c.GetComponent<UIDragDropItem>();
			mDragged.cloneOnDrag = false;
			mDragged.mIsClone = true;
		}
		else mDragged = this;
		mDragged.OnDragDropStart();
	}

	protected void OnDrag(Vector2 delta) { if (mDragged != null) mDragged.OnDragDropMove(delta); }

	protected void OnDragEnd()
	{
		UIDragDropItem d = mDragged;
		mDragged = null;
		if (d != null) d.OnDragDropRelease(UICamera.hoveredObject);
	}

	protected virtual void OnDragDropStart() { }
	protected virtual void OnDragDropMove(Vector2 delta) { transform.localPosition += new Vector3(delta.x, delta.y, 0f); }
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		OnDragDropEnd();
		if (mIsClone) Destroy(gameObject);
	}
	protected virtual void OnDragDropEnd() { }
}
