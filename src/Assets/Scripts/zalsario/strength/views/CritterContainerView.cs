/*
 * Prepares a critter model for display. It moves the whole hierarchy to the "battlecritterleft"
 * layer, turns off its colliders, and takes the first Animator on this object or its children.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CritterContainerView : View
	{
		[SerializeField]
		internal Animator critterAnim;

		internal void init()
		{
			Utilities.DisableAllColliders (transform);   
		}

		public void InitializeCritterDisplay ()
		{
			Utilities.ChangeLayersRecursively(gameObject, "battlecritterleft");
			Utilities.DisableAllColliders (transform);   
			critterAnim = gameObject.GetComponentInChildren <Animator> ();
		}


	}
}
