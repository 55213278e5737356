/*
 * A letter button. A click reads its label, greys it and disables its collider so it cannot be
 * pressed again, then sends the letter through buttonsignal.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
namespace zalsario
{
	public class ButtonView : View {

		public UILabel wordbutton;
		private string gameletter;
		private int index;

		internal Signal<string> buttonsignal = new Signal<string>();
		public ButtonView() : base() {
		}

		internal void init(){
		}

		public void OnClickButton(){	
				gameletter = wordbutton.text;


			BoxCollider bcc = gameObject.GetComponent<BoxCollider>();

			UIWidget uwid = bcc.GetComponent<UIWidget>() as UIWidget;
			uwid.color = Color.gray; 
			bcc.enabled = false;

			buttonsignal.Dispatch (gameletter);
		}


	}

}
