/*
 * A signal type that carries an ENERGY_ITEM_TYPE value to its listeners.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class ErrInsufficientAPSignal : Signal<ENERGY_ITEM_TYPE>{}

}
