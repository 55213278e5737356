/*
 * Five signal types in one file: two carry a bool, two carry a string and one carries nothing.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class FinishedLoadingContextsSignal : Signal{}
	public class FinishedLoadingUIContextSignal : Signal<bool>{}
	public class LoadMainContextNewSignal : Signal<string>{}
	public class LoadMainABContextSignal : Signal<string>{}
	public class OpenWindowSignal : Signal<bool>{}
}
