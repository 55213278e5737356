/*
 * A signal type that carries one int to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ReduceAPSignal : Signal<int>{}
}
