/*
 * One numbered battle slot that can hold a spawned critter model, on either the player's or the
 * opponent's side. Init labels the slot by position, so index 0 reads "1st". For player slots
 * only, it also shows the numbered colored container and subscribes the page's ClickSelection to
 * the slot event. InstantiateCritter replaces any current model, moves it to a per-slot camera
 * layer and parents it under the slot, while RemoveCritter destroys it. Position clicks and
 * occupancy changes go out through OnClickSelectionEvent as (index, occupy).
 */
using UnityEngine;

namespace zalsario
{
	public class CritterSelectionUI : MonoBehaviour
	{
		private const string PLAYER_ARROW = "players-indicator-arrow";
		private const string OPPONENT_ARROW = "opponents-indicator-arrow";

		public int playerCritterID;

		public delegate void OnClickCritter ();

		public delegate void OnClickSelection (int index, bool occupy);

		[SerializeField]
		private GameObject
			critterInst;

		[SerializeField]
		private GameObject
			critterInstParent;

		[SerializeField]
		private MultiCritterSelectionPageBase multiCritterSelectionPageBase;

		[SerializeField]
		private GameObject
			container;

		/** Used as guide for placemnet of players in 1-5 
			Instead of defining it via script, quickly define it via inspector
			GameObject[] handle the game object container's texture and color children references 
			BUT NOT THE PARENT ITSELF, serves as organizational prupose only 
		**/
		[SerializeField]
		private GameObject[] cointainerColors;

		[SerializeField]
		private UILabel cointainerLbl;

		public int index;

		[SerializeField]
		private UISprite
			arrow;

		[SerializeField]
		private UILabel
			positionLabel;

		[SerializeField]
		private TweenPosition
			arrowTween;

		public bool
			isOccupied;
		public bool isPlayer;

		public event OnClickSelection OnClickSelectionEvent;

		public void Init (int index, MultiCritterSelectionPageBase view)
		{
			multiCritterSelectionPageBase = view;

			this.index = index;

			switch (index) {
			case 0:
				positionLabel.text = "1st";
				break;
			case 1:
				positionLabel.text = "2nd";
				break;
			case 2:
				positionLabel.text = "3rd";
				break;
			case 3:
				positionLabel.text = "4th";
				break;
			case 4:
				positionLabel.text = "5th";
				break;
			default:
				Debug.Log ("POSITION NOT AVAILABLE");
				break;
			}

			// Opponent slots force the parent's x scale positive and return before subscribing, so
			// they never reach ClickSelection.
			if (isPlayer == false) {
				critterInstParent.transform.localScale = new Vector3 (Mathf.Abs (critterInstParent.transform.localScale.x), critterInstParent.transform.localScale.y, critterInstParent.transform.localScale.z);
				arrow.spriteName = OPPONENT_ARROW;

				// Force no color for opponent
				return;
			}

			// The negative x scale mirrors the container horizontally, with equal magnitude on
			// both axes.
			container.transform.localScale = new Vector2 (-0.015384615f, 0.015384615f);
			container.transform.localPosition = new Vector2 (0, 1.8f);

			// cointainerColors is indexed by slot, so a player slot index must be within that
			// array's length.
			cointainerColors [index].SetActive (true);
			cointainerLbl.text = (index + 1).ToString ();
			arrow.spriteName = PLAYER_ARROW;
			arrow.enabled = false;

			positionLabel.enabled = false;

			OnClickSelectionEvent += multiCritterSelectionPageBase.ClickSelection;
		}

		void OnDestroy ()
		{
			// Opponent slots never subscribed, and in C# removing a handler that was never added
			// does nothing.
			OnClickSelectionEvent -= multiCritterSelectionPageBase.ClickSelection;
		}

		public void OnPressCritter ()
		{
			CritterSelectionItem.currentClicked = playerCritterID;
			CritterSelectionItem.isClickedPlayer = isPlayer;
		}

		public void ClickPosition ()
		{
			if (OnClickSelectionEvent != null)
				OnClickSelectionEvent (index, true);
		}

		public void RemoveCritter ()
		{
				
			if(critterInst)
			{
				// -1 marks the slot as holding no player critter.
				playerCritterID = -1;
				Destroy (critterInst);
				NGUITools.SetActive(container.gameObject, true);

				isOccupied = false;

				// Sends occupy false so listeners learn the slot was freed.
				if (OnClickSelectionEvent != null)
					OnClickSelectionEvent(index, false);

				arrow.enabled = false;
				positionLabel.enabled = false;
			}
		}

		public GameObject InstantiateCritter (GameObject critterGO, bool isNotPc = false)
		{
			if (critterInst)
			{
				// Replacing a model first raises the freed event through RemoveCritter, then marks
				// the slot occupied again.
				RemoveCritter ();
			}

			NGUITools.SetActive(container.gameObject, false);

			isOccupied = true;

			if (critterGO == null)
			{
				throw new UnityException ("can't load critter gameobject, check if gameobject is null or wait for the asset to load using a coroutine");
			}

			critterInst = Instantiate (critterGO) as GameObject;

			if (isPlayer) {
				// A player slot at index i uses cameraLayer(i+1). An opponent slot uses
				// cameraLayer(BATTLE_CRITTERS_NEEDED - i), so opponent index 0 gets the
				// highest-numbered layer.
				Utilities.ChangeLayersRecursively (critterInst, "cameraLayer" + (index + 1));
			} else {
				Utilities.ChangeLayersRecursively (critterInst, "cameraLayer" + (Constants.BATTLE_CRITTERS_NEEDED - index));
			}

			critterInst.transform.parent = critterInstParent.transform;
			critterInst.transform.localPosition = Vector3.zero;
			critterInst.transform.localScale = Vector3.one;

			// Non-PC models show the player arrow and the position label. Otherwise the opponent
			// arrow stops tweening and is pinned at y 5.
			if (isNotPc)
			{
				arrow.spriteName = PLAYER_ARROW;
				arrow.enabled = true;
				positionLabel.enabled = true;
			}
			else
			{
				arrow.spriteName = OPPONENT_ARROW;
				arrowTween.enabled = false;

				arrow.transform.localPosition = new Vector3 (arrow.transform.localPosition.x, 5f); 
			}

			return critterInst;
		}
	}
}
