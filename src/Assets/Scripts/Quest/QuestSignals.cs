using strange.extensions.signal.impl;

namespace zalsario
{
	public class LoadRegionSignal : Signal<int> {}
	public class UnlockRegionSignal : Signal<int> {}
	public class FinishedLoadRegionSignal : Signal {}
	public class OnClickWorldLocationSignal : Signal<string> {}
	public class OnClickWorldLocationDescSignal : Signal<int> {}
	public class OnClickRegionLocationSignal : Signal<string> {}
	public class ShowQuestStageSignal : Signal {}
	public class HideQuestStageSignal : Signal {}
	public class PreLoadQuestSignal : Signal {}
	public class FinishedPreLoadQuestSignal : Signal {}
	public class StartQuestBattleSignal : Signal {}
	public class UpdateQuestProgressSignal : Signal {}
	public class LoadFriendQuestProgressSignal : Signal {}
	public class FinishedLoadingFriendQuestProgressSignal : Signal {}
	public class UpdateRegionFriendQuestProgressSignal : Signal {}
}
