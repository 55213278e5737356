/*
 * Runs a two-lever slot machine that sells a random item for either rubies or coins. A pull locks
 * the common UI, charges the player, plays the lever animation and stores the currency in
 * leverType. DeterminePrize, GeneratePrize and CenterOnPrize all read leverType to pick the ruby
 * or coin scrollbar, odds table, item list and centering component. The prize is drawn before the
 * reel spins, the spin lasts about two seconds, and CenterOnPrize then lands on the prize, grants
 * it and asks for it to be displayed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ShopMachineUIView : View
	{
		#region Injectables

		[Inject] public IAssistant assistant {get; set;}
		[Inject] public ForceLockCommonUISignal forceLockCommonUISignal {get; set;}
		[Inject] public ForceUnlockCommonUISignal forceUnlockCommonUISignal {get; set;}
		[Inject] public ForceCommonUIUpdateCurrenciesSignal forceCommonUIUpdateCurrenciesSignal {get; set;}
		[Inject] public HideScrollMenuUIAnimatedSignal hideScrollAndMenu {get; set;}
		[Inject] public IPlayer player { get; set; }
		[Inject] public IPlayeraAchievementsManager apm { get; set; }
		[Inject] public IGameEventMetricsManager metricsManager { get; set; }
		#endregion

		private enum LEVER_TYPE
		{
			RUBY,
			COIN
		}

		/// <summary>
		/// Cost of one pull, in gems for the ruby lever and in coins for the coin lever, charged
		/// before any animation starts.
		/// </summary>
		private int rubyPrice = 10;
		private int coinPrice = 1000;
		/// <summary>
		/// Sums of each table's raw weights; a weight divided by its sum and multiplied by 100
		/// gives its percent chance.
		/// </summary>
		public static float rubySum = 1500f;
		public static float coinSum = 2700f;

		public Signal updateCommonUISignal = new Signal();
		public Signal<string> displayItemSignal = new Signal<string> ();
		public Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC> showAssistantSignal = new Signal<string, DIALOGUE_TYPE, ASSISTANT_POSITION, ASSISTANT_NPC>();
		public Signal hideCommonUISignal = new Signal();

		#region Inspector Variables

		[SerializeField] private Animator[] arrowAnimators;

		[SerializeField] private GameObject goCoinLever;
		[SerializeField] private GameObject goRubyLever;

		[SerializeField] private BoxCollider coinLeverCollider;
		[SerializeField] private BoxCollider rubyLeverCollider;

		[SerializeField] private UIScrollBar rubyScrollbar;
		[SerializeField] private UIScrollBar coinScrollbar;

		[SerializeField] private GameObject[] rubyItems;
		[SerializeField] private GameObject[] coinItems;

		[SerializeField] private UICenterOnChild rubyCenterOnChild;
		[SerializeField] private UICenterOnChild coinCenterOnChild;

		#endregion

		private Animator coinLeverAnimator;
		private Animator rubyLeverAnimator;

		private LEVER_TYPE leverType;

		/// <summary>
		/// Ruby pull odds in percent. The weights 5×200 + 4×100 + 2×50 add up to 1500, so the
		/// entries total 100; frenchfries gets 200 / 1500 × 100 ≈ 13.33%. Changing a weight without
		/// changing rubySum makes the percentages no longer add up to 100.
		/// </summary>
		public Dictionary<string, float> rubyProbabilities = new Dictionary<string, float>
		{
			{ "frenchfries", (200f / rubySum) * 100f },
			{ "chococake", (200f / rubySum) * 100f },
			{ "pizza", (200f / rubySum) * 100f },
			{ "salmon", (200f / rubySum) * 100f },
			{ "raretoken", (200f / rubySum) * 100f },
			{ "porkchop", (100f / rubySum) * 100f },
			{ "medicine", (100f / rubySum) * 100f },
			{ "elixir", (100f / rubySum) * 100f },
			{ "commontoken", (100f / rubySum) * 100f },
			{ "exotictoken", (50f / rubySum) * 100f },
			{ "energyrefill", (50f / rubySum) * 100f }
		};

		/// <summary>
		/// Coin pull odds in percent; the thirteen weights add up to 2700, matching coinSum, so
		/// asparagus at 800 gets about 29.6% and medicine at 20 about 0.74%.
		/// </summary>
		public Dictionary<string, float> coinProbabilities = new Dictionary<string, float>
		{
			{ "asparagus", (800f / coinSum) * 100f },
			{ "frenchfries", (200f / coinSum) * 100f },
			{ "chococake", (200f / coinSum) * 100f },
			{ "pizza", (200f / coinSum) * 100f },
			{ "salmon", (200f / coinSum) * 100f },
			{ "chicken", (500f / coinSum) * 100f },
			{ "porkchop", (40f / coinSum) * 100f },
			{ "medicine", (20f / coinSum) * 100f },
			{ "elixir", (60f / coinSum) * 100f },
			{ "commontoken", (300f / coinSum) * 100f },
			{ "raretoken", (100f / coinSum) * 100f },
			{ "exotictoken", (20f / coinSum) * 100f },
			{ "energyrefill", (60f / coinSum) * 100f }
		};

		/// <summary>
		/// Key of the last drawn prize, written by GeneratePrize and read by CenterOnPrize both to
		/// find the item to center on and to decide what to grant.
		/// </summary>
		private string prize;

		#region Unity Methods

		/// <summary>
		/// Caches the lever animators that both pull methods play, so it has to run before the
		/// first pull.
		/// </summary>
		internal void Init()
		{
			coinLeverAnimator = goCoinLever.GetComponent<Animator>();
			rubyLeverAnimator = goRubyLever.GetComponent<Animator>();
		}

		#endregion

		/// <summary>
		/// On a false result from ReduceCoins no animation or prize follows: the assistant shows a
		/// message and UnlockCommonHub runs at once, which also removes the display-finished
		/// handler that LockCommonHub just added.
		/// </summary>
		public void PullCoinLever()
		{
			LockCommonHub();

			if (player.ReduceCoins(coinPrice))
			{
				coinLeverAnimator.Play("leverbar_down_anim", 0, 0f);
				// Set before DeterminePrize starts because every coroutine after it chooses its
				// ruby or coin resources from this field.
				leverType = LEVER_TYPE.COIN;

				apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.BUY_USING_GOLD, 1, false);

				StartCoroutine(DeterminePrize());
			}
			else
			{
				showAssistantSignal.Dispatch("You have insufficient funds!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
				UnlockCommonHub();
			}
		}

		/// <summary>
		/// Same flow as PullCoinLever, charging 10 gems and crediting the ruby purchase achievement
		/// instead.
		/// </summary>
		public void PullRubyLever()
		{
			LockCommonHub();

			if (player.ReduceGems(rubyPrice))
			{
				rubyLeverAnimator.Play("leverbar_down_anim", 0, 0f);
				leverType = LEVER_TYPE.RUBY;

				apm.UpdateProgressBassOndependency(ACHIEVEMENT_DEPENDENCY.BUY_USING_RUBY, 1, false);

				StartCoroutine(DeterminePrize());
			}
			else
			{
				showAssistantSignal.Dispatch("You have insufficient funds!", DIALOGUE_TYPE.SAD, ASSISTANT_POSITION.RIGHT, ASSISTANT_NPC.AVA);
				UnlockCommonHub();
			}
		}

		private IEnumerator DeterminePrize()
		{
			float timeElapsed = 0;
			float incrementValue = 0.3f;
			var isRolling = true;

			// Both levers ignore clicks until spinning and centering finish, so a second pull
			// cannot change leverType mid-roll.
			coinLeverCollider.enabled = false;
			rubyLeverCollider.enabled = false;

			UIScrollBar scrollBar;

			scrollBar = (leverType == LEVER_TYPE.RUBY) ? rubyScrollbar : coinScrollbar;

			forceCommonUIUpdateCurrenciesSignal.Dispatch();

			// The prize is settled before the reel moves, so the animation only has to land on a
			// result that is already known.
			yield return StartCoroutine(GeneratePrize());

			// Each pass waits 0.01 s plus a frame but adds only Time.deltaTime, so timing follows
			// frames: the bar moves 0.3 per pass for the first second, 0.15 until two seconds,
			// then the loop ends while CenterOnPrize runs.
			while (isRolling)
			{
				yield return new WaitForSeconds(0.01f);
				scrollBar.value += incrementValue;

				timeElapsed += Time.deltaTime;

				if (timeElapsed > 2f)
				{
					incrementValue = 0.05f;
					isRolling = false;
					yield return StartCoroutine(CenterOnPrize());
				}
				else if (timeElapsed > 1)
				{
					incrementValue = 0.15f;
				}
				yield return null;
			}

			coinLeverCollider.enabled = true;
			rubyLeverCollider.enabled = true;

			yield return null;
		}

		/// <summary>
		/// Roulette pick: a value in 0–100 is compared with running totals of the percentages in
		/// the dictionary's enumeration order. On the ruby table, 20.0 passes frenchfries at 13.33
		/// and stops at chococake, whose running total is 26.67. If float rounding leaves the final
		/// total below the drawn value, no entry matches and prize keeps its previous value.
		/// </summary>
		private IEnumerator GeneratePrize()
		{
			float randomVal = Random.Range(0f, 100f);
			float cumulativeValue = 0f;


			Dictionary<string, float> probabilities;

			probabilities = (leverType == LEVER_TYPE.RUBY) ? rubyProbabilities : coinProbabilities;

			foreach (KeyValuePair<string, float> kv in probabilities)
			{
				cumulativeValue += kv.Value;

				if (randomVal <= cumulativeValue)
				{
					prize = kv.Key;
					break;
				}
			}

			Debug.Log("PRIZE IS: " + prize);

			yield return null;
		}

		/// <summary>
		/// Looks for the GameObject whose name equals the prize key, so item object names in the
		/// inspector arrays must match the dictionary keys; with no match nothing is centered, but
		/// the prize is still granted.
		/// </summary>
		private IEnumerator CenterOnPrize()
		{
			Debug.Log("CENTER ON PRIZE");

			GameObject[] items;
			UICenterOnChild centerOnChild;

			items = (leverType == LEVER_TYPE.RUBY) ? rubyItems : coinItems;
			centerOnChild = (leverType == LEVER_TYPE.RUBY) ? rubyCenterOnChild : coinCenterOnChild;

			foreach (var go in items)
			{


				if (go.name.Equals(prize))
				{
					centerOnChild.CenterOn(go.transform);
					break;
				}

			}

			yield return new WaitForSeconds(1f);


			// Only the token cases fill this, so a non-zero count marks a token acquisition that
			// may be tracked.
			Dictionary<string, string> parameters = new Dictionary<string, string> ();
			// Each case adds one unit to the player's inventory under a category and id, then
			// dispatches the sprite name to display; a key not listed here grants nothing.
			switch (prize) {
			case "frenchfries":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("frenchfries").ToString (), "1");
				displayItemSignal.Dispatch ("ffries");
				break;
			case "chococake":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("chocolatecake").ToString (), "1");
				displayItemSignal.Dispatch ("choc-cake");
				break;
			case "pizza":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("pizza").ToString (), "1");
				displayItemSignal.Dispatch ("pizza-icon");
				break;
			case "salmon":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("salmon").ToString (), "1");
				displayItemSignal.Dispatch ("salmon");
				break;
			case "porkchop":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("porkchop").ToString (), "1");
				displayItemSignal.Dispatch ("porkchop");
				break;
			case "medicine":
				player.AddItem ("medicine", FoodLookup.GetFoodIdByName ("medicine").ToString (), "1");
				displayItemSignal.Dispatch ("med");
				break;
			case "elixir":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("elixir").ToString (), "1");
				displayItemSignal.Dispatch ("elixr");
				break;
			case "commontoken":
				player.AddItem ("token", "0", "1");
				displayItemSignal.Dispatch ("special-token");
				parameters.Add ("tokenAcquired", "Common Token");
				break;
			case "exotictoken":
				player.AddItem ("token", "2", "1");
				displayItemSignal.Dispatch ("unique-token");
				parameters.Add ("tokenAcquired", "Exotic Token");
				break;
			case "raretoken":
				player.AddItem ("token", "1", "1");
				displayItemSignal.Dispatch ("rare-token");
				parameters.Add ("tokenAcquired", "Rare Token");
				break;
			case "energyrefill":
				player.AddItem ("energy", EnergyItemLookup.GetEnergyItemIdByName ("Energy Refill").ToString (), "1");
				displayItemSignal.Dispatch ("energy-icon");
				break;
			case "asparagus":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("asparagus").ToString (), "1");
				displayItemSignal.Dispatch ("asparagus");
				break;
			case "chicken":
				player.AddItem ("food", FoodLookup.GetFoodIdByName ("chicken").ToString (), "1");
				displayItemSignal.Dispatch ("fried-chicken");
				break;
			}

			// Tracking happens only under this one corporate setting and only for tokens, with the
			// location added last.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX && parameters.Count > 0) {
				parameters.Add ("location", "Shop Slot Machine");
				metricsManager.OmniataTrackEvent ("Token Acquisition", parameters, player);
			}



		}

		/// <summary>
		/// Pairs with the unsubscribe in UnlockCommonHub: a pull unlocks either at once when
		/// payment fails or when the assistant raises DisplayItemEvent.
		/// </summary>
		private void LockCommonHub()
		{
			forceLockCommonUISignal.Dispatch();
			hideScrollAndMenu.Dispatch();
			assistant.DisplayItemEvent += OnFinishedItemDisplayEvent;
		}

		/// <summary>
		/// Unlocking also unsubscribes this handler, so it runs once per pull before the common UI
		/// refresh request goes out through the mediator.
		/// </summary>
		private void OnFinishedItemDisplayEvent()
		{
			UnlockCommonHub();
			updateCommonUISignal.Dispatch();
		}

		private void UnlockCommonHub()
		{
			assistant.DisplayItemEvent -= OnFinishedItemDisplayEvent;
			forceUnlockCommonUISignal.Dispatch();
		}
	}
}
