/*
 * A signal type carrying one int, declared separately from ReduceAPSignal for injection.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ReducePPSignal : Signal<int>{}
}
