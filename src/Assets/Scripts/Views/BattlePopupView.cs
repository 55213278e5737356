/*
 * Hides its own popup object through NGUITools when OnAnimFinish is called.
 */
using UnityEngine;

namespace zalsario
{
	public class BattlePopupView : MonoBehaviour
	{
		public BattlePopupView()
		{

		}

		public void OnAnimFinish()
		{
			NGUITools.SetActive(this.gameObject,false);
		}
	}
}
