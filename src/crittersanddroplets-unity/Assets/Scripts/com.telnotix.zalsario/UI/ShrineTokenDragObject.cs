/*
 * Empty MonoBehaviour whose only member is a parameterless constructor.
 */
using UnityEngine;

namespace zalsario
{
	public class ShrineTokenDragObject : MonoBehaviour
	{
		public ShrineTokenDragObject ()
		{
		}
	}
}
