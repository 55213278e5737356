/*
 * Shows the naming screen for a newly bought critter: header, name, type, portrait, element, stars
 * and a random NPC prompt, with the name form kept hidden until the mediator asks for it. Init
 * must run before the Set* methods and the OK path, because they read the critter and the type
 * lookup it stores. Visibility is set through camera depth and collider state. Results go back
 * through two signals: finishCritterName carries the final name, and onEnableView fires on every
 * enable. The info button hides the view and asks for the critter profile window.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ShrineNameCritterView : View 
	{	
		[Inject]
		public LoadCritterProfileWindowSignal loadCritterProfileWindowSignal { get; set; }

		[Inject]
		public HideCommonUISignal hideCommonUISignal { get;set; }

		[Inject]
		public SoundEffectSignal soundEffect { get;set; }

		public ICritter critter;

		/// <summary>
		/// Type data for the current critter, set in Init and read for the portrait, element, stars
		/// and fallback name.
		/// </summary>
		ICritterTypeLookup critterTypeLookup;

		[SerializeField]
		public Camera camera;

		[SerializeField]
		public UILabel critterName;

		[SerializeField]
		public UILabel critterType;

		[SerializeField]
		public UILabel NPCDialogueLabel;

		[SerializeField]
		public UILabel warningLabel;

		[SerializeField]
		public UISprite critterElement;

		[SerializeField]
		public UITexture critterPic;

		[SerializeField]
		public UIInput lastInput;

		[SerializeField]
		public Transform critterParent;
		
		[SerializeField]
		public GameObject nameCritterForm;
			
		[SerializeField]
		public UISprite okButton;

		[SerializeField]
		public UISprite[] stars;

		[SerializeField]
		public Color disabledColor;

		[SerializeField]
		public Color enabledColor;

		/// <summary>
		/// The name the critter had when Init ran; Cancel reverts the label and the input to it.
		/// </summary>
		private string defaultName;

		internal Signal<String> finishCritterName = new Signal<string>();
		[SerializeField]
		public UILabel headerLabel;
		internal Signal onEnableView = new Signal();

		internal void Init(ICritter critter)
		{
			// The header wording depends on Networking.CorporateSettings, and SetNPCDialogue makes
			// the same three-way choice for its lines.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				headerLabel.text = "Give your creature a name?";
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				headerLabel.text = "Give your animonster a name?";
			}
			else
			{
				headerLabel.text = "Give your critter a name?";
			}
			
			this.critter = critter;		
			// The label, the default name and the input field all start from the critter's current
			// name.
			defaultName = critterName.text = critter.name;
			critterType.text = critter.type;
			lastInput.value = critterName.text;
			critterTypeLookup = CritterLookup.CritterReference(critter.type);
			SetNPCDialogue();
		}
		
		internal void SetCritterPic()
		{
			Debug.Log("====set critter pic =======");
			
			soundEffect.Dispatch(SOUND_TYPES.SHRINE_CRITTER_REVEAL);
			
			// Loads the portrait from Resources by the lookup's path; Resources.Load returns null
			// if nothing is found there.
			critterPic.mainTexture = Resources.Load<UnityEngine.Texture>(critterTypeLookup.urlPortrait);	
		}

		/// <summary>
		/// Any element value not listed here leaves the sprite name unchanged.
		/// </summary>
		internal void SetElementPic()
		{
			if(critterTypeLookup.element == ELEMENT.FIRE)
			{
				critterElement.spriteName = "elmt_fire";
			}
			else if(critterTypeLookup.element == ELEMENT.EARTH)
			{
				critterElement.spriteName = "elmt_earth";
			}
			else if(critterTypeLookup.element == ELEMENT.HOLY)
			{
				critterElement.spriteName = "elmt_holy";
			}
			else if(critterTypeLookup.element == ELEMENT.WATER)
			{
				critterElement.spriteName = "elmt_water";
			}
			else if(critterTypeLookup.element == ELEMENT.WIND)
			{
				critterElement.spriteName = "elmt_wind";
			}
		}

		internal void SetStars()
		{
			// The rating is capped at the number of star sprites so the loop cannot index past the
			// array; for example, rating 5 with 3 sprites lights 3. Stars beyond the rating keep
			// whatever color they already had.
			int starRating = Mathf.Min(critterTypeLookup.typeStarRating, stars.Length);
			
			for(int i = 0; i < starRating; i++)
			{
				stars[i].color = Color.white;
			}
		}

		internal void SetNPCDialogue()
		{
			string[] npcLines;
		
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA || Networking.CorporateSettings == CORPORATE_SETTINGS.LANTEVIA_DEMO)
			{
				npcLines = new string[]{"What's this? A new creature! Do you want to name it?",
					"This is a very lively one! Do you want to name this creature?",
					"It's a bouncing baby… creature! Give it a name?"};
			}
			else if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX)
			{
				npcLines = new string[]{"What's this? A new animonster! Do you want to name it?",
					"This is a very lively one! Do you want to name this animonster?",
					"It's a bouncing baby… animonster! Give it a name?"};
			}
			else
			{
				npcLines = new string[]{"What's this? A new critter! Do you want to name it?",
					"This is a very lively one! Do you want to name this critter?",
					"It's a bouncing baby… critter! Give it a name?"};
			}
			
			// Random.Range with int arguments excludes the upper bound, so the index here is 0, 1
			// or 2.
			int index = UnityEngine.Random.Range(0, npcLines.Length);
			NPCDialogueLabel.text = npcLines[index];
		}
		
		internal void Hide()
		{
			// Camera depth -10 and 10 order this view against other cameras. Hide also disables
			// colliders, so the hidden screen ignores input.
			camera.depth = -10;
			Disable();
		}
		
		internal void Show()
		{
			Enable();
			camera.depth = 10;
		}
		
		internal void Enable()
		{
			// The form is switched on while colliders and button states are reset, then switched
			// off again; it only becomes visible through ShowNameThatCritterForm.
			nameCritterForm.SetActive(true);
			Utilities.EnableAllColliders(transform);
			Utilities.SetAllNGUIButtonsState(transform,
				UIButtonColor.State.Normal, true);
			
			nameCritterForm.SetActive(false);
			
			// The mediator uses this to subscribe to the assistant's hide event on every show.
			onEnableView.Dispatch();
		}
		
		internal void Disable()
		{
			Utilities.DisableAllColliders(transform);
			nameCritterForm.SetActive(false);
		}
		
		public void OnPressCritterInfo()
		{
			Hide();
			hideCommonUISignal.Dispatch();
			loadCritterProfileWindowSignal.Dispatch(critter, "shrine");
		}

		public void OnPressOk()
		{
			// Validity is checked on the raw label text, before any trimming.
			bool isNameValid = Utilities.IsNameAllowed(critterName.text);
			if (isNameValid)
			{
				Hide();
				// The trimmed name is written to the critter itself before the signal fires, and
				// an all-blank name becomes the type's default name.
				critter.name = ValidateCritterName(critterName.text);
				finishCritterName.Dispatch(critter.name);
				warningLabel.text = "*Maximum of 11 characters";
			}
			else
			{
				warningLabel.text = "Invalid Name.";
			}
		}
		
		public void OnPressCancel()
		{
			if(critterName.text != defaultName)
			{
				critterName.text = defaultName;
				lastInput.value = defaultName;
			}
		}
		
		public void OnPressExit()
		{
			Hide ();
			// Exit dispatches the critter's current name unchanged, so the mediator runs the same
			// finish path as for OK.
			finishCritterName.Dispatch(critter.name);
		}

		private string ValidateCritterName(string newCritterName)
		{	
			newCritterName = newCritterName.Trim();
		
			if(string.IsNullOrEmpty(newCritterName))
			{
				newCritterName = critterTypeLookup.defaultName;
			}
		
			return newCritterName;
		}
		
		public void ShowNameThatCritterForm()
		{
			NGUITools.SetActive(nameCritterForm, true);
		}
		
		public void DestroyView()
		{
			Destroy (gameObject);
		}
		
		/// <summary>
		/// Runs every frame: the OK button is greyed out and its collider disabled whenever the
		/// input is empty.
		/// </summary>
		private void Update()
		{
			if(lastInput.value == string.Empty)
			{
				okButton.color = disabledColor;
				okButton.GetComponent<Collider>().enabled = false;
			}
			else
			{
				okButton.color = enabledColor;
				okButton.GetComponent<Collider>().enabled = true;
			}	
		}		
	}
}
