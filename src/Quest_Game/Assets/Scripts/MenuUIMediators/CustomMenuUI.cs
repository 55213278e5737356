/*
 * Drives two NGUI clipped panels, a back menu list and a scroll list, by tweening one clip
 * dimension for about 1.275 seconds per call. Successive calls alternate between growing and
 * shrinking. A shared canClick flag allows one tween at a time, and the collider on the tweened
 * container's grandparent is disabled while it runs. When a tween ends, ResetValues restores the
 * collider and clip offsets according to isVisible, which Show and Hide also set.
 */
using UnityEngine;
using System.Collections;

public class CustomMenuUI : MonoBehaviour {
    [SerializeField]
    private GameObject backContainer;
    [SerializeField]
    private GameObject scrollContainer;

    private Transform motherParentForMenuList;
    private Transform motherParentForScrollList;
    public float speedOfClippinngTweenBaseOnDutation;
    public TweenWidth widthTween;

	// Use this for initialization
	void Start () {
	    viewIsVisible();
	}

	/// <summary>
	/// Caches the grandparents of both containers, whose colliders the tweens switch off; the
	/// tweens and ResetValues depend on this having run in Start.
	/// </summary>
	void viewIsVisible() {
	    isVisible = true;
	    motherParentForMenuList = backContainer.transform.parent.parent;
	    motherParentForScrollList = scrollContainer.transform.parent.parent;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{

	}

    /// <summary>
    /// Shared by both tweens, so a request for either one is ignored while any tween runs; only
    /// ResetValues clears it.
    /// </summary>
    bool canClick;
    /// <summary>
    /// Sign of the width change for the menu tween, flipped after each run so calls alternate
    /// between widening and narrowing; multiplier2 does the same for the scroll height.
    /// </summary>
    float multiplier = 1;
    float multiplier2 = 1;
    public static event OnEvent onStartClippingAdjust;
    public static event OnEvent onEndClippingAdjust;
    public static event OnEvent onStartClippingAdjustForScroll;
    public static event OnEvent onEndClippingAdjustForScroll;
    public delegate void OnEvent();
    public void CallClippingTween()
    {
        if (!canClick)
        {
            canClick = true;
            StartCoroutine("TweenClipRange");
        }
    }
    public void CallClippingTweenForScroll()
    {
        if (!canClick)
        {
            canClick = true;
            StartCoroutine("TweenClipRangeForScroll");
        }
    }

    bool isVisible = false;
    IEnumerator TweenClipRange()
    {
        var container = backContainer;

        motherParentForMenuList.gameObject.GetComponent<Collider>().enabled = false;
        if (onStartClippingAdjust != null)
            onStartClippingAdjust();

			// Dividing by 1 leaves the value unchanged, so the field acts directly as clip units
			// per second.
			float tweenSpeed = speedOfClippinngTweenBaseOnDutation / 1f;

            UIPanel p = container.transform.parent.GetComponent<UIPanel>();
            Vector4 clippingRegion = p.baseClipRegion;
            float time = 0;
        // Each frame adds speed times frame time to the width. One run therefore changes it by
        // roughly speed × 1.275, which is about 127.5 units for a speed of 100, and the width
        // never goes below 5.
        while (time < 1.275f)
        {
            time += Time.deltaTime;
            clippingRegion.z += tweenSpeed * Time.deltaTime * multiplier;
            if (clippingRegion.z <= 5)
                clippingRegion.z = 5;

            p.baseClipRegion = clippingRegion;
            yield return 0;
        }
        
        if (onEndClippingAdjust != null)
            onEndClippingAdjust();
        multiplier *= -1;
        ResetValues(motherParentForMenuList);
    }
    IEnumerator TweenClipRangeForScroll()
    {
        var container = scrollContainer;
        motherParentForScrollList.gameObject.GetComponent<Collider>().enabled = false;

        float tweenSpeed = speedOfClippinngTweenBaseOnDutation / 1f;
        UIPanel p = container.transform.parent.GetComponent<UIPanel>();
        Vector4 clippingRegion = p.baseClipRegion;
        float time = 0;
        while (time < 1.275f)
        {
            time += Time.deltaTime;
            clippingRegion.w += tweenSpeed * Time.deltaTime * multiplier2;
            if (clippingRegion.w <= 5)
                clippingRegion.w = 5;

            p.baseClipRegion = clippingRegion;
            yield return 0;
        }

        multiplier2 *= -1;
        ResetValues(motherParentForScrollList);
    }
    /// <summary>
    /// When hidden, the container's collider stays disabled and both panels are moved away by their
    /// clip offsets.
    /// </summary>
    void ResetValues(Transform container)
    {
        canClick = false;
        if (isVisible)
        {
            container.gameObject.GetComponent<Collider>().enabled = true;
            ShowPanels();
        }
        else
        {
            HidePanels();
        }
    }
    public void Hide()
    {
        isVisible = false;
        HidePanels();
    }
    public void Show()
    {
        isVisible = true;
        ShowPanels();
    }
    void ShowPanels()
    {
        UIPanel p = backContainer.transform.parent.GetComponent<UIPanel>();

        p.clipOffset = new Vector2(p.clipOffset.x, 0);

        p = scrollContainer.transform.parent.GetComponent<UIPanel>();

        p.clipOffset = new Vector2(0, p.clipOffset.y);
    }
    /// <summary>
    /// Offsets the back panel's clip by -200 vertically and the scroll panel's by -200
    /// horizontally; ShowPanels puts those same components back to 0.
    /// </summary>
    void HidePanels()
    {
        UIPanel p = backContainer.transform.parent.GetComponent<UIPanel>();

        p.clipOffset = new Vector2(p.clipOffset.x, -200f);

        p = scrollContainer.transform.parent.GetComponent<UIPanel>();

        p.clipOffset = new Vector2(-200, p.clipOffset.y);
    }
}
