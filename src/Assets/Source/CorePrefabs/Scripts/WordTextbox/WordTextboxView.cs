/*
 * Checks pressed letters against the current word. RecieveWord writes the word into the labels and
 * resets the expected position. Each ReceiveLetter compares the letter with the next expected one.
 * A wrong letter clears the labels and asks for a new word with "wrong". The final correct letter
 * reports 3, 4 or 5 points by word length, then after 0.2 s clears the labels and asks with
 * "right". Each result also goes out through isCorrectLettter.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
namespace zalsario{
	public class WordTextboxView : View {

		public UILabel[] letterDisplay;

		private string givenWord;
		private string givenLetter;

		private GameObject buttonPressed;

		/// <summary>
		/// Counts the letters received since the last clear, which is separate from indexs, the
		/// position of the next expected letter that RecieveWord resets.
		/// </summary>
		private int increment;

		private int indexs;


		internal Signal<string> refreshTextboxSignal = new Signal<string>();

		internal Signal<int> sendscoresignal = new Signal<int>();

		internal Signal<string> MoodResultSignal = new Signal<string>();

		internal Signal<bool> isCorrectLettter = new Signal<bool>();

		public GameObject[] letterGFX;


		public WordTextboxView() : base() { }

		internal void RecieveWord(string displayWord){
			indexs = 0;
			givenWord = displayWord;
			for (int i = 0; i < displayWord.Length; i++) {
				letterDisplay [i].text = String.Empty + displayWord [i];
			}

		}

		private void ClearInput(){
			increment = 0;

			for (int i = 0; i < letterDisplay.Length; i++) {
				letterDisplay [i].color = Color.white;
				letterDisplay [i].text = string.Empty;
			}
		}

		public void DisablegivenWord(){
			for (int i = 0; i < letterDisplay.Length; i++) {
				letterDisplay[i].enabled = false;
			}
		}

		private void ColorInput(){
			// Turns the label at this count red when the first character of the letter matches the
			// word there.
			if (givenLetter [0] == givenWord [increment]) {
				letterDisplay [increment].color = Color.red;
			}

			increment++;
		}


		internal IEnumerator ReceiveLetter(string gameLetter, GameObject go){
			// Once as many letters have arrived as the word has, further presses are ignored.
			if (increment >= givenWord.Length) {
				yield break;
			}

			buttonPressed = go;

			givenLetter = gameLetter;
			ColorInput ();

			if (!gameLetter.Equals (string.Empty + givenWord [indexs])) {
				ClearInput ();
				refreshTextboxSignal.Dispatch ("wrong");

				isCorrectLettter.Dispatch(false);
			} else if (indexs >= givenWord.Length - 1) {
				// For example, a three-letter word scores 3, a four-letter word 4, and any word of
				// five or more letters 5.
				if (givenWord.Length <= 3) {
					sendscoresignal.Dispatch (3);
				}

				if (givenWord.Length == 4) {
					sendscoresignal.Dispatch (4);
				}

				if (givenWord.Length >= 5) {
					sendscoresignal.Dispatch (5);
				}

				isCorrectLettter.Dispatch(true);

				yield return new WaitForSeconds (0.2f);

				ClearInput ();
				refreshTextboxSignal.Dispatch ("right");
			} else {
				isCorrectLettter.Dispatch(true);
				indexs++;
			}
		}


		public void InstantiateGFX(bool isCorrectLetter)
		{	
			GameObject go = null;

			if (isCorrectLetter) {
				go = GameObject.Instantiate(letterGFX[0]) as GameObject;
				// The effect is placed beside the pressed button, at its local position pushed 2
				// units along z (1 unit for the wrong effect).
				go.transform.parent = buttonPressed.transform.parent;

				Vector3 pos1 = buttonPressed.transform.localPosition;
				pos1.z += 2f;

				go.transform.localPosition = pos1;
				go.transform.localScale = buttonPressed.transform.localScale;
			}else {
				go = GameObject.Instantiate(letterGFX[1]) as GameObject;
				go.transform.parent = buttonPressed.transform.parent;

				Vector3 pos1 = buttonPressed.transform.localPosition;
				pos1.z += 1f;

				go.transform.localPosition = pos1;
				go.transform.localScale = new Vector3(.45f,.45f,.45f);
			}
		}
	}
}
