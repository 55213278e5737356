/*
 * Each frame sets the static score to winCount times 30, e.g. 4 wins shows "Score : 120".
 */
using UnityEngine;

public class WinManager : MonoBehaviour {

	void Update(){
	
		score = GameManager.winCount * 30;
		UILabel label = this.gameObject.GetComponent<UILabel>();
		label.text = "Score : " + score;
	}

	static public int score = 0;
}
