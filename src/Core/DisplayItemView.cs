/*
 * Declares a parameterless delegate for display item events.
 */
using UnityEngine;

namespace zalsario
{
	public delegate void OnDisplayItemEvent();

}
