using System;
using UnityEngine;

// A GUI dropdown: a button showing the selected item; clicked, it lists the items (drawn before it, so a click on an item wins).
public class GUIComboBox
{
	Rect rect;
	GUIContent buttonContent;
	readonly GUIContent[] listContent;
	readonly string buttonStyle;
	readonly GUIStyle listStyle;
	public bool isClickedComboButton;
	public int SelectedItemIndex;
	public event Action OnClick, OnSelectedItem;

	public GUIComboBox(Rect rect, GUIContent buttonContent, GUIContent[] listContent, string buttonStyle, string boxStyle, GUIStyle listStyle)
	{
		this.rect = rect; this.buttonContent = buttonContent; this.listContent = listContent; this.buttonStyle = buttonStyle; this.listStyle = listStyle;
	}

	public void SetRect(Rect r) { rect = r; }

	public int Show()
	{
		if (isClickedComboButton)
			for (int i = 0; i < listContent.Length; i++)
				if (GUI.Button(new Rect(rect.x, rect.y + rect.height * (i + 1), rect.width, rect.height), listContent[i], listStyle))
				{
					SelectedItemIndex = i; buttonContent = listContent[i]; isClickedComboButton = false;
					OnSelectedItem?.Invoke();
					break;
				}
		if (GUI.Button(rect, buttonContent, buttonStyle)) { isClickedComboButton = !isClickedComboButton; OnClick?.Invoke(); }
		return SelectedItemIndex;
	}
}
