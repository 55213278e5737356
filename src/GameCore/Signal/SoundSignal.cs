/*
 * A signal type that carries a SOUND_TYPES value to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class SoundEffectSignal : Signal<SOUND_TYPES>
	{ 
	}
}
