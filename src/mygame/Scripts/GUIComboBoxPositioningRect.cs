/*
 * Holds one mutable Rect, which the behaviour copies into its paired combo box on every GUI pass.
 */
using UnityEngine;

public class GUIComboBoxPositioningRect 
{
	public GUIComboBoxPositioningRect() {}
	public GUIComboBoxPositioningRect(Rect initialPos)
	{
		posRect = initialPos;
	}
	private Rect posRect
	{
		get;
		set;
	}
	public void SetRect(Rect newPos)
	{
		posRect = newPos;
	}
	public Rect GetRect()
	{
		return posRect;
	}
}
