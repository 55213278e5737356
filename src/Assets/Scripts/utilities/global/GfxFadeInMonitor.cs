/*
 * Fades every direct child from transparent to opaque white. An iTween value tween named gfxfadein
 * writes into runningColor, Update pushes that colour to each child every frame, and the component
 * removes itself once the tween completes.
 */
using UnityEngine;

public class GfxFadeInMonitor : MonoBehaviour
{

    public float duration = 1f;
    Color runningColor = new Color(1f, 1f, 1f, 0f);

    /// <summary>
    /// Call this before StartFadeIn to cancel any running gfxfadein tween and reset to fully
    /// transparent.
    /// </summary>
    public void Setup()
    {
        iTween.StopByName(this.gameObject, "gfxfadein");
        this.runningColor = new Color(1f, 1f, 1f, 0f);
    }
    public void StartFadeIn()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("name", "gfxfadein", "from", new Color(1f, 1f, 1f, 0f), "to", new Color(1f, 1f, 1f, 1f), "time", duration, "onupdate", "OnFadeInUpdate", "oncomplete", "OnFadeInComplete"));
    }
    void OnFadeInUpdate(Color newColor)
    {
        this.runningColor = newColor;
    }
    void OnFadeInComplete()
    {
        Destroy(this);
    }
    void Update()
    {
        // A foreach over a Transform visits only its direct children.
        foreach (Transform child in this.transform)
        {
            Utilities.ChangeGameObjectColor(child.gameObject, this.runningColor);
        }
    }
}
