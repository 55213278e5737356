/*
 * Records user actions for metrics. It also sends revenue and custom events, each with player
 * context, to the Omniata analytics service.
 */
using System.Collections.Generic;

using GameEvents;

namespace zalsario {
	public interface IGameEventMetricsManager
	{
		void RegisterActionByUser (GAME_EVENTS action, string mainSubject, float amount = 0.0f, string extraData = "");

		void OmniataTrackRevenue(string itemBought, string totalCost, IPlayer player);

		void OmniataTrackEvent(string type, Dictionary<string, string> parameters, IPlayer player);

	}
}
