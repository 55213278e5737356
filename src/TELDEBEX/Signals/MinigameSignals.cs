using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class StartMinigame : Signal {}
	public class MinigameReadyToStartSignal : Signal {}
	public class StartMinigameTimerSignal : Signal {}
	public class EndMinigameTimerSignal : Signal {}
	public class MinigameFinalScoreSignal : Signal<MINIGAME_RESULT> {}
	public class SyncScoreBarToMinigameScoreSignal : Signal<MINIGAME_RESULT> {}
	public class MinigameScoreValueSignal : Signal<float, float> {}
	public class MinigameInstantiateGFXSignal : Signal<GameObject, string, bool> {}
	public class MinigameClearGFXSignal : Signal<GameObject> {}
	public class CritterJumpUpSignal : Signal<GameObject> {}
	public class CritterJumpDownSignal : Signal<GameObject> {}
	public class CritterOnGroundSignal : Signal<bool> {}
	public class CritterOnJumpDoneSignal : Signal<bool> {}
	public class CritterIsStationarySignal : Signal {}
	public class InstantiateEndTrainingResultsSignal : Signal<string, int[], MINIGAME_RESULT, Critter> {}
	public class TrainingTypeSignal : Signal {}
}
