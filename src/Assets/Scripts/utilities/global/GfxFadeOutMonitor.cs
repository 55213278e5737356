/*
 * Fades every direct child from opaque to transparent white. An iTween value tween named
 * gfxfadeout writes into runningColor, Update pushes that colour to each child every frame, and
 * the component removes itself once the tween completes.
 */
using UnityEngine;

public class GfxFadeOutMonitor : MonoBehaviour
{

    public float duration = 1f;
    Color runningColor = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// Call this before StartFadeOut to cancel any running gfxfadeout tween and reset to fully
    /// opaque.
    /// </summary>
    public void Setup()
    {
        iTween.StopByName(this.gameObject, "gfxfadeout");
        this.runningColor = new Color(1f, 1f, 1f, 1f);
    }
    public void StartFadeOut()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("name", "gfxfadeout", "from", new Color(1f, 1f, 1f, 1f), "to", new Color(1f, 1f, 1f, 0f), "time", duration, "onupdate", "OnFadeOutUpdate", "oncomplete", "OnFadeOutComplete"));
    }
    void OnFadeOutUpdate(Color newColor)
    {
        this.runningColor = newColor;
    }
    void OnFadeOutComplete()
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
