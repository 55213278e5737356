/*
 * Names nine screen anchor spots in row order, upper row first.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ScreenPosition {
	UpperLeft, UpperMiddle, UpperRight,
	Left, Middle, Right,
	LowerLeft, LowerMiddle, LowerRight,
}
