/*
 * Shows a critter's stats, model, description and element icon, and writes the name label back to
 * the critter. Init fills the labels and spawns the model under critterParent. OnPress stores the
 * name, destroys the view and dispatches nameThatCritter, while OnPressExit only destroys the
 * view.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class NameCritterView : View
	{
		public Transform critterParent;
		
		static ICritter critterTemp;
		
		public UILabel 		critLabel;
		public UILabel 		vit;
		public UILabel 		str;
		public UILabel 		intel;
		public UILabel 		agi;
		public UILabel 		critterName;
		public UILabel		critterLabel;
		public UILabel 		critDescription;
		public UISprite 	critElement;

		public GameObject critterGO;

		public ICritter critter;
		internal Signal nameThatCritter = new Signal();
		
		public void CritterAnimationPositioningAndScaling(string critterType)
		{
			// Only a default case exists, so every type gets the scale 68, 68, 1.
			switch(critterType)
			{			

			default:
				critterParent.localScale = new Vector3(68,68,1);
				break;
			}
		}
		
		internal void Init(ICritter critter)
		{
			this.critter = critter;
			critterName.text = critter.name;
			critterLabel.text = critterName.text;
			ICritterTypeLookup critTypeLook = CritterLookup.CritterReference(critter.type);
			vit.text = critter.stats.vit.ToString();
			str.text = critter.stats.str.ToString();
			intel.text = critter.stats.intel.ToString();
			agi.text = critter.stats.agi.ToString();
			// Model loaded synchronously from Resources, then parented and reset to local origin
			// and unit scale.
			critterGO = Instantiate(Resources.Load(critTypeLook.urlGameObject)) as GameObject;
			critterGO.transform.parent = critterParent;
			critterGO.transform.localPosition = Vector3.zero; 
			critterGO.transform.localScale = Vector3.one;

			CritterAnimationPositioningAndScaling(critter.type);
			
			// Moved to the battlecritterleft layer with sort order 10 so the model renders with
			// that layer's camera settings.
			Utilities.ChangeLayersRecursively(critterGO, "battlecritterleft");

			Utilities.ChangeSpriteOrderInLayerRecursively(critterGO, 10);
			
			ICritterTypeLookup critterType = CritterLookup.CritterReference(critter.type);
			critDescription.text = critterType.description.ToString();
			// Element picks the icon sprite; any other element leaves the current sprite.
			if(critterType.element == ELEMENT.FIRE)
			{
					critElement.spriteName = "elmt_fire";
			}
			else if(critterType.element == ELEMENT.EARTH)
			{
					critElement.spriteName = "elmt_earth";
			}
			else if(critterType.element == ELEMENT.HOLY)
			{
					critElement.spriteName = "elmt_holy";
			}
			else if(critterType.element == ELEMENT.WATER)
			{
					critElement.spriteName = "elmt_water";
			}
			else if(critterType.element == ELEMENT.WIND)
			{
					critElement.spriteName = "elmt_wind";
			}
		}
		
		public void OnPress()
		{		
			// The critter's name is taken from the label before the view goes away.
			critter.name = critterName.text;

			// Unity's Destroy takes effect at the end of the frame, so the log and the dispatch
			// below still run.
			Destroy(gameObject);
			Debug.Log(critter.name);
			nameThatCritter.Dispatch();
		}
		
		public void OnPressExit()
		{
			Destroy(gameObject);
			Debug.Log(critter.name);
		}
	}
}
