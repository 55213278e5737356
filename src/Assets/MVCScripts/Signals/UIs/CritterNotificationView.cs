/*
 * Shows a popup with the active critter's hunger value and a status line, switching on its camera,
 * backdrop and window together. CloseWindow destroys the whole object rather than hiding it.
 */
using UnityEngine;

namespace zalsario
{
	using strange.extensions.mediation.impl;
	using strange.extensions.signal.impl;

	public class CritterNotificationView : View {

		public GameObject notifCritterWindow;
		
		public UILabel hunger;
		public UILabel hungerLevel;
		
		
		public GameObject assignedCamera;
		public GameObject backDrop;
		public GameObject window;

		[Inject]
		public IPlayer player {get;set;}
		[Inject]
		public AddCritterNotifSignal addCritterSignal{ get; set;}

		private ICritter _critter;

		internal Signal showWindow = new Signal ();

		internal void init()
		{
		}

		public void OpenCritterWindow(string status)
		{
			// activeCritterIndex must be a valid index into critters, or the indexer throws.
			_critter = player.critters[player.activeCritterIndex];

			hungerLevel.text = _critter.GetHunger().ToString();
			hunger.text = status;
			
			assignedCamera.SetActive (true);
			backDrop.SetActive (true);
			window.SetActive(true);
		}

		public void CloseWindow()
		{
			Destroy(this.gameObject);
		}


	}

}
