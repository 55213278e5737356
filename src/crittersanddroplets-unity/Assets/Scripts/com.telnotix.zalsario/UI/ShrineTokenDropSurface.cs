/*
 * Empty MonoBehaviour; its constructor, Start and Update have no bodies.
 */
using UnityEngine;

namespace zalsario
{
	public class ShrineTokenDropSurface : MonoBehaviour
	{
		public ShrineTokenDropSurface ()
		{}
		
		void Start ()
		{}
		
		void Update ()
		{}
	}
}
