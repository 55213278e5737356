/*
 * Two signal types with no payload, named for enabling and disabling.
 */
using strange.extensions.signal.impl;

namespace zalsario
{
	public class EnableMainHubSignal : Signal
	{
	}
	
	public class DisableMainHubSignal : Signal
	{
	}
}
