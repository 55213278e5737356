/*
 * Shows a description on an NGUI label and slides a scroll in or out with an Animator, from a
 * button call or the A key. isScrollOpen starts false, so the first toggle plays "showScroll" and
 * each later toggle alternates.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace zalsario
{
	public class CommonScrollView:View
	{
		public UILabel description;
		public GameObject descriptionScrollButton;
		private bool isScrollOpen = false;
		
		protected override void Awake ()
		{
			base.Awake ();
		}
		
		protected override void Start ()
		{
			base.Start ();
		}
		
		public void SetDescription(string desc)
		{
			description.text = desc;
		}
		
		public void DestroyPage()
		{
			Destroy(this.gameObject);
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.A))
			{
				ToggleScroll();
			}
		}
		
		public void ToggleScroll()
		{
			SoundMediator.soundEffectSingleton.Dispatch(SOUND_TYPES.BUTTON);
			if(isScrollOpen)
			{
				descriptionScrollButton.GetComponent<Animator>().Play("hideScroll");
				isScrollOpen = false;
			}
			else
			{
				descriptionScrollButton.GetComponent<Animator>().Play("showScroll");
				isScrollOpen = true;
			}
		}
	}
}
