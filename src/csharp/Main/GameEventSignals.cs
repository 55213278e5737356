using strange.extensions.signal.impl;

namespace zalsario
{
	public class GameEventAddedSignal : Signal<IModelGameEvent> {}
	public class GameEventRemovedSignal : Signal<IModelGameEvent> {}
}
