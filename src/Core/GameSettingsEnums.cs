namespace zalsario
{
	// the default is the company's own deployment (MainBootstrap's final else); the others are its publishers
	public enum CORPORATE_SETTINGS { DEFAULT, TELNOTIX, MIRIZO, LANTEVIA, LANTEVIA_DEMO, CAFE_BAZAAR, MELRILOR }

	// written to the "TutorialStatus" pref that is read back as TUTORIAL_STATUS: the step each flag leads to
	public enum TUTORIAL_QUEST_FLAGS
	{
		TRAINING_OVER = (int)TUTORIAL_STATUS.BEFORE_QUEST_WORLD,
		FINISHED_FIRST_TRAINING = (int)TUTORIAL_STATUS.POST_MINIGAME_2
	}

	// boss-stage token rewards, as critter token item ids (common, rare, exotic)
	public enum CRITTERTOKEN_TYPE { A = 0, B = 1, C = 2 }

	public static class Constants
	{
		// lineup slots a side: enemy slot i renders on cameraLayer(4 - i), so at most four opponents fit
		public const int BATTLE_CRITTERS_NEEDED = 4;
	}
}

namespace GameEvents
{
	public enum Event_Type { ITEM, CRITTER, BOSS }
}
