/*
 * Networking signal types: one carries a bool, one carries a message string with its type and
 * handler, and two carry nothing.
 */
using System;
using strange.extensions.signal.impl;

namespace zalsario
{
	public class InitializeNetworkSignal : Signal<bool>
	{
	}

	public class PlayerDataUpdatedSignal : Signal
	{
	}

	public class NetworkingMessageSignal : Signal<String, NETWORKING_MESSAGE_TYPE, NetworkingMessageHandler>
	{
	}

	public class NetworkingKickUserSignal : Signal
	{
	}
}
