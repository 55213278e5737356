using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace zalsario
{
	// The older, plain critter profile window: name, hunger and stress.
	public class CritterProfileViewbackup : View
	{
		public UILabel critterName;
		public UILabel hunger;
		public UILabel stress;

		internal Signal closeSignal = new Signal();

		internal void init(ICritter critter)
		{
			critterName.text = critter.name;
			hunger.text = critter.GetHunger() + "/" + 100;
			stress.text = critter.GetStress() + "/" + 100;
		}

		public void OnClickClose()
		{
			closeSignal.Dispatch();
		}
	}
}
