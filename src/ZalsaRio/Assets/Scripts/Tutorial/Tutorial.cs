using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Each instance starts at TUTORIAL_STATUS.START. The style settings are static, so every
	/// instance shares them.
	/// </summary>
	public class Tutorial : ITutorial
	{
		//implemente here methods that interacts with the player directly
		public Tutorial()
		{
			tutorialStatus = TUTORIAL_STATUS.START;
		}

		//should be accessed statically
		public static TUTORIAL_STYLE_MAIN TutorialStyleMain{ get; set; }
		public static TUTORIAL_STYLE_MINIGAME TutorialStyleMinigame{ get; set; }
		public static TUTORIAL_STYLE_REST TutorialStyleRest{ get; set; }
		public static TUTORIAL_STYLE_FEED TutorialStyleFeed{ get; set; }
		public static TUTORIAL_STYLE_BATTLE TutorialStyleBattle{ get; set; }

		#region ITutorial implementation
		public TUTORIAL_STATUS tutorialStatus { get; set; }
		#endregion

		
	}
}
