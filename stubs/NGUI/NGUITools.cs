// Stand-in for NGUI's NGUITools and NGUIMath (NGUI isn't here): hierarchy helpers and widget bounds, computed from the transforms and widget sizes.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
		{
			T c = t.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}

	public static BoxCollider AddWidgetCollider(GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
		return box;
	}

	public static void UpdateWidgetCollider(UIWidget w, BoxCollider box)
	{
		Vector2 po = w.pivotOffset;
		box.center = new Vector3((0.5f - po.x) * w.width, (0.5f - po.y) * w.height, 0f);
		box.size = new Vector3(w.width, w.height, 0f);
	}
}

public static class NGUIMath
{
	public static Bounds CalculateAbsoluteWidgetBounds(Transform t) { return Calc(t, null); }
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) { return Calc(content, relativeTo); }

	static Bounds Calc(Transform content, Transform relativeTo)
	{
		bool any = false;
		Vector3 lo = Vector3.zero, hi = Vector3.zero;
		if (content != null)
			foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
			{
				Vector2 po = w.pivotOffset;
				for (int i = 0; i < 4; i++)
				{
					Vector3 p = w.transform.TransformPoint(new Vector3(((i & 1) - po.x) * w.width, ((i >> 1) - po.y) * w.height, 0f));
					if (relativeTo != null) p = relativeTo.InverseTransformPoint(p);
					lo = any ? new Vector3(Mathf.Min(lo.x, p.x), Mathf.Min(lo.y, p.y), Mathf.Min(lo.z, p.z)) : p;
					hi = any ? new Vector3(Mathf.Max(hi.x, p.x), Mathf.Max(hi.y, p.y), Mathf.Max(hi.z, p.z)) : p;
					any = true;
				}
			}
		if (!any && relativeTo == null && content != null) lo = hi = content.position;
		return new Bounds((lo + hi) * 0.5f, hi - lo);
	}
}
