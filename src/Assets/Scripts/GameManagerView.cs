/*
 * Runs a spelling round. BeforeInit loads a critter, either from an asset bundle or from
 * Resources, parents it and a book prefab, and then signals that the minigame is ready. OnStart
 * splits the text field into three comma-separated word tiers, resets the score bar and calls
 * OnRefresh. OnRefresh picks the next word by tier, dispatches it in uppercase and lays its
 * shuffled letters onto randomly chosen buttons. RecieveScore turns points into a progress-bar
 * increment at a rate that depends on the current score band. When the timer ends or the round is
 * skipped, it dispatches the total (or zero), signals the end and hides every button.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace zalsario{
	public class GameManagerView : View {
		[Inject] public IAssetBundleManager assetBundleManager { get; set; }
		[Inject] public MinigameReadyToStartSignal minigameReadyToStartSignal { get; set; }

		/// <summary>
		/// Carries the uppercase word chosen by OnRefresh.
		/// </summary>
		internal Signal<string> GameManagerSignal = new Signal<string> ();
		internal Signal<int> TotalScoreSignal = new Signal<int>();
		internal Signal endtimesignal = new Signal();


		public string[] threeletters;
		public string[] fourletters;
		public string[] fiveletters;
		public string[] sixletters;
		public string[][] wordsarrMulti;


		private System.Random _random = new System.Random();
		public string displayWord;

		public string gameletter;

		public GameObject[] Buttons;

		public GameObject critterGO;

		public GameObject critterIns;
		public GameObject moodIns;
		public GameObject moodParent;
		public GameObject ReadingBookPrefab;

		internal Signal<float, float> scorebarSignal = new Signal<float, float> ();

		public GameObject progressBar;
		public UIProgressBar scoreprogress;

		public string text;

		private int score;
		/// <summary>
		/// innerWords counts the words solved in the current tier (0 to 2), and outerWords is the
		/// tier index, capped at 2.
		/// </summary>
		private int innerWords;
		private int outerWords;

		public GameObject tapGO;

		private GameObject scaleDown;

		protected override void Start () {
			for (int i = 0; i < Buttons.Length; i++) {
				Buttons [i].SetActive (false);
			}

			// This becomes the parent for the tap effects spawned in OnClickOutside.
			scaleDown = GameObject.FindGameObjectWithTag("tapcontainer");
		}

		public void init(string critterName){
			score = 0;
			DisperseStringFromText();

			// This must run after DisperseStringFromText, so the rows are the freshly split
			// arrays.
			wordsarrMulti = new string[][] { threeletters, fourletters, fiveletters};

		}

		internal void DisperseStringFromText()
		{
			// text needs at least three lines; with fewer, the index into lineSprts throws.
			string[] lineSprts = text.Split('\n');
			threeletters = new string [lineSprts [0].Length];
			fourletters = new string[lineSprts[1].Length];
			fiveletters = new string[lineSprts[2].Length];

			threeletters = lineSprts[0].Split(','); 
			fourletters = lineSprts[1].Split(',');
			fiveletters = lineSprts[2].Split(',');

		}


		/// <summary>
		/// With asset bundles, instantiation waits for the loaded event; otherwise the critter is
		/// created at once. Both paths end in OnInstantiatedCritterGO.
		/// </summary>
		internal void BeforeInit(string critterName){
			var critterType = CritterLookup.CritterReference(critterName);

			if (AssetBundleManager.useAssetBundles) {
				assetBundleManager.OnAssetBundleAssetLoaded += HandleOnAssetBundleAssetLoaded;

				assetBundleManager.LoadAssetBundleCritter(critterType, this);
			} else {
				critterGO = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(critterType.urlGameObject));
				OnInstantiatedCritterGO();
			}
		}

		private void HandleOnAssetBundleAssetLoaded(object sender, AssetBundleGOEventArgs abgea)
		{
			// HACK: checking whether or not scene is destroyed
			if (this == null) {
				return;
			}

			// NOTE: assume it's the only one this class loads.
			// may need to change this if this class will use more AssetBundle prefabs.
			assetBundleManager.OnAssetBundleAssetLoaded -= HandleOnAssetBundleAssetLoaded;

			if (abgea != null) {
				critterGO = UnityEngine.Object.Instantiate<GameObject>(abgea.GO);
				OnInstantiatedCritterGO();
			} else {
				throw new UnityException("training: can't load critter display");
			}
		}

		private void OnInstantiatedCritterGO() {
			critterGO.transform.parent = critterIns.transform;
			critterGO.transform.localScale = Vector3.one;
			critterGO.transform.localPosition = Vector3.zero;

			Utilities.ChangeLayersRecursively (critterGO, "battlecritterleft");

			var ReadingBook = UnityEngine.Object.Instantiate<GameObject>(ReadingBookPrefab);
			// If the critter has no MINIGAME_BOOK child, Find returns null and the book is left at
			// the scene root.
			ReadingBook.transform.parent = critterGO.transform.Find("MINIGAME_BOOK");

			ReadingBook.transform.localScale = Vector3.one;
			ReadingBook.transform.localPosition = Vector3.zero;

			// The ready signal fires only after both the critter and the book are in place.
			minigameReadyToStartSignal.Dispatch();
		}

		/// <summary>
		/// Calling OnRefresh with "wrong" resets both counters, so the first word always comes from
		/// tier 0.
		/// </summary>
		internal void OnStart(string critterName)
		{
			var go = GameObject.FindGameObjectWithTag ("CountdownTag");
			if (go != null)
			{
				go.SetActive(false);
			}

			init(critterName);

			float startValue = 0f;
			scorebarSignal.Dispatch (startValue, score);

			OnRefresh ("wrong");
		}

		public void OnClickPause(bool isPaused){
			if (isPaused) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}

		public void OnClickContinue(){
			Time.timeScale = 1;
			for (int i = 0; i < displayWord.Length; i++) {
				BoxCollider bcc1 = Buttons [i].GetComponent<BoxCollider> ();
				bcc1.enabled = true;
			}
		}

		/// <summary>
		/// Each point is worth a different share of the bar: 0.0172 below 30, 0.0157 from 30 to 49,
		/// 0.01 from 50 to 69, and nothing above 70. A gain that crosses a band boundary is split
		/// between the two bands. For example, with score 28 and receivescore 4: num = 32 - 29 = 3,
		/// so challengenum = 3*0.0157 + 1*0.0172 = 0.0643.
		/// </summary>
		internal void RecieveScore(int receivescore){
			float challengenum;
			if (score > 70) {
				challengenum = 0f;
			} else if (score >= 50) {
				if (score + receivescore >= 70) {
					int num = score + receivescore - 69;
					challengenum = (receivescore - num) * .01f;
				} else {
					challengenum = receivescore * .01f;
				}
			} else if (score >= 30) {
				if (score + receivescore >= 50) {
					int num = score + receivescore - 49;
					challengenum = ((num) * .01f) + ((receivescore - num) * .0157f);
				} else {
					challengenum = receivescore * .0157f;
				}
			} else
			{
				if (score + receivescore >= 30)
				{
					int num = score + receivescore - 29;
					challengenum = ((num) * .0157f) + ((receivescore - num) * .0172f);
				} else {
					challengenum = receivescore * .0172f;
				}
			}

			score += receivescore;

			// Sends the increment together with the bar's current value scaled from 0–1 to 0–100.
			scorebarSignal.Dispatch (challengenum, (progressBar.GetComponent<UIProgressBar>().value)*100f);
		}

		public void ReceiveEndTimer(){
			TotalScoreSignal.Dispatch (score);
			endtimesignal.Dispatch ();
			for (int i = 0; i < Buttons.Length; i++) {
				Buttons [i].SetActive (false);
			}
		}

		/// <summary>
		/// A skip also stops the timer and reports a total of zero.
		/// </summary>
		public void ReceiveSkipSignal(){
			scoreprogress.GetComponent<MinigameTimerView>().StopTimer();

			TotalScoreSignal.Dispatch (0);
			endtimesignal.Dispatch ();
			for (int i = 0; i < Buttons.Length; i++) {
				Buttons [i].SetActive (false);
			}
		}

		public void OnClickOutside() {
			// The effect is spawned where NGUI's last raycast hit and parented under the
			// tapcontainer object.
			var tapEffect = UnityEngine.Object.Instantiate(tapGO, UICamera.lastHit.point, Quaternion.identity) as GameObject;
			tapEffect.transform.parent = scaleDown.transform;
		}


		/// <summary>
		/// Fisher–Yates shuffle done in place. For n from Length down to 1, it swaps element n-1
		/// with a random index in [0, n). It shares _random so that successive shuffles differ.
		/// </summary>
		public void Shuffle<T>(T[] array1)
		{
			System.Random random = _random;
			for (int n = array1.Length; n > 0; --n)
			{
				int k = random.Next(n);
				T temp = array1[k];
				array1[k] = array1[n - 1];
				array1[n - 1] = temp;
			}
		}

		/// <summary>
		/// A "wrong" result resets to tier 0. Any other result advances innerWords, and after three
		/// words the tier rises. For example, a third right answer in tier 0 makes innerWords 3,
		/// which becomes outerWords 1 and innerWords 0. The cap at 2 keeps repeating five-letter
		/// words.
		/// </summary>
		internal void OnRefresh(string refreshResult){
			if (refreshResult == "wrong") {
				outerWords = 0;
				innerWords = 0;
			} else {
				innerWords++;
			}

			if (innerWords == 3){
				outerWords = Mathf.Min (outerWords + 1, 2);
				innerWords = 0;
			}

			if(outerWords < wordsarrMulti.Length){
				if (innerWords == 0) {
					// A tier is reshuffled only at the start of each set of three words.
					Shuffle (wordsarrMulti [outerWords]);
				}

				// If the reshuffle puts the word just shown first, it is swapped with a random
				// later slot (index 1 up to Length-1) so the same word is not shown twice in a
				// row.
				if (innerWords == 0 && displayWord.Equals (wordsarrMulti [outerWords] [0])) {
					int Num = UnityEngine.Random.Range (1, wordsarrMulti [outerWords].Length);
					string temp = wordsarrMulti [outerWords] [Num];
					wordsarrMulti [outerWords] [Num] = displayWord;
					wordsarrMulti [outerWords] [0] = temp;
				}

				displayWord = wordsarrMulti [outerWords] [innerWords];
				displayWord = displayWord.ToUpper();
				GameManagerSignal.Dispatch (displayWord);
			}

			char[] buttonword = displayWord.ToCharArray ();

			// The letters are shuffled so the button order does not spell the word.
			Shuffle (buttonword);

			// Every button is reset to an enabled collider, a white tint and hidden, so only the
			// buttons chosen below end up visible.
			for (int i = 0; i < Buttons.Length; i++) {
				BoxCollider bcc = Buttons[i].GetComponent<BoxCollider> ();
				bcc.enabled = true;
				UIWidget uwid = bcc.GetComponent<UIWidget>();
				uwid.color = Color.white;
				Buttons [i].SetActive (false);
			}

			int randomnum = 0;

			List<int> temp1 = new List<int> ();
			temp1 = PickRandomButtonIndices (temp1);

			// Letter i of the shuffled word goes on button temp1[i].
			for (int i = 0; i < displayWord.Length; i++) {
				randomnum = temp1[i];
				Buttons [randomnum].SetActive (true);

				UILabel TempLabel = Buttons [randomnum].GetComponentInChildren<UILabel> ();
				TempLabel.text = String.Empty +  buttonword [i];
			}

		}

		/// <summary>
		/// Adds random indices into Buttons, skipping any already in the list, until the count
		/// reaches displayWord.Length. The recursion ends only when that count is reached, so
		/// Buttons must hold at least that many entries. It fills the list passed in and returns
		/// that same list.
		/// </summary>
		private List<int> PickRandomButtonIndices(List<int> temp)
		{
			if (temp.Count < displayWord.Length) {
				int Num = UnityEngine.Random.Range(0, Buttons.Length);
				bool alreadyadded = false;
				for (int i = 0; i < temp.Count; i++) {
					if (temp [i] == Num) {
						alreadyadded = true;
					} 
				}

				if (!alreadyadded) {
					temp.Add (Num);
				}

				PickRandomButtonIndices (temp);
			}
			else {
				return temp;
			} 
			return temp;
		}

	}
}
