// Stand-in for NGUI's widgets, panel, atlas and root (NGUI isn't here): they keep what is set on them and answer from it.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;
	public bool autoResizeBoxCollider;
	[SerializeField] int mWidth = 100, mHeight = 100;

	public override float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
	public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }
	public Vector2 pivotOffset { get { int p = (int)pivot; return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f); } }

	public void SetDimensions(int w, int h)
	{
		mWidth = Mathf.Max(w, 2); mHeight = Mathf.Max(h, 2);
		if (!autoResizeBoxCollider) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null) NGUITools.UpdateWidgetCollider(this, box);
	}

	public virtual void MakePixelPerfect() { }
	public void Invalidate(bool includeChildren) { }
}

public class UIBasicSprite : UIWidget
{
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

[System.Serializable]
public class UISpriteData
{
	public string name;
	public int width, height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	public override void MakePixelPerfect()
	{
		UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sp != null) SetDimensions(sp.width, sp.height);
	}
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
	public Material material;
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public Vector2 clipCenter { get { return new Vector2(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y); } }
	public void SetRect(float x, float y, float width, float height) { baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height); }
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained }
	public Scaling scalingStyle = Scaling.Flexible;
	public int manualHeight = 720, minimumHeight = 320, maximumHeight = 1536;

	public int activeHeight { get { return scalingStyle == Scaling.Constrained ? manualHeight : Mathf.Clamp(Screen.height, minimumHeight, maximumHeight); } }
}
