/*
 * A signal type that carries a single bool to its listeners on dispatch.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class TickerPausedSignal : Signal<bool>{}
}
