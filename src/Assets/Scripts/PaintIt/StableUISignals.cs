using strange.extensions.signal.impl;
using UnityEngine;

namespace zalsario
{
	public class CreateStableGridPageSignal : Signal<GameObject, int> {}
	public class CreateStableGridPageItemSignal : Signal<GameObject, int> {}
	public class InitStableGridPageSignal : Signal<int> {}
	public class InitStableGridPageItemSignal : Signal<int> {}
	public class FinishCreateStableGridPageSignal : Signal<int> {}
	public class FinishCreateStableGridPageItemSignal : Signal<int> {}
	public class SelectItemSignal : Signal<StableCritterUIView> {}
	public class DeselectItemSignal : Signal<int> {}
	public class EnableItemSignal : Signal<BUTTON_TYPE> {}
	public class DisableItemSignal : Signal<BUTTON_TYPE> {}
	public class CritterBoughtSignal : Signal<ICritter> {}
	public class ExtractCritterFromTokenSignal : Signal<int> {}
	public class ExtractCritterFromTokenFinishedSignal : Signal<string> {}
	public class ShrineShowCritterSignal : Signal {}
	public class ShrineShowCritterTypeInfoSignal : Signal {}
	public class ShrineCritterNameFinishedSignal : Signal {}
	public class ShowNameThatCritterFormSignal : Signal {}
	public class ScrollTokenDestroyedSignal : Signal {}
	public class UpdateTokenCountSignal : Signal {}
}
