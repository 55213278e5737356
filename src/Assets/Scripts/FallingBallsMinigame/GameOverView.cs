/*
 * Shows "SCORE: n" on a label, and on game over hides the label and itself, then reloads scene 0.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;
using zalsario;

public class GameOverView : View {

	public GameObject scrlbl;
	
	public void OnStartGameOver(){
			scrlbl.SetActive(false);
			gameObject.SetActive(false);
			Application.LoadLevel(0);
	}
	
	internal void OnShowScore(int score){
		UILabel s = scrlbl.GetComponent<UILabel>();
		s.text = "SCORE: " + score;
		scrlbl.SetActive(true);
	}
	
}
