using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// shows the trained stat, the gains of each stat and the grade, then leads back to camp
	public class EndTrainingResultsUIView : View
	{
		public delegate void EndTrainingDelegate();
		public EndTrainingDelegate trainingDelegate;

		internal Signal<string, bool> enterSceneTransition = new Signal<string, bool>();

		public UILabel critterNameLbl;
		public UILabel statLbl;
		public UILabel resultLbl;
		public UILabel[] incValLbls;

		internal string stat;
		internal int[] incVal;
		internal MINIGAME_RESULT result;

		public void init(string stat, int[] incVal, MINIGAME_RESULT result, Critter critter, IGameSettingsModel gameSettings)
		{
			this.stat = stat;
			this.incVal = incVal;
			this.result = result;
			critterNameLbl.text = critter.name;
			statLbl.text = stat.ToUpper();
			resultLbl.text = result.ToString();
			for (int i = 0; i < incValLbls.Length && i < incVal.Length; i++)
			{
				incValLbls[i].text = "+" + incVal[i];
			}
		}

		public void OnClickNext()
		{
			if (trainingDelegate != null)
			{
				trainingDelegate();
			}
			else
			{
				enterSceneTransition.Dispatch("camp", false);
			}
		}
	}
}
