// Stand-in for the Omniata analytics SDK (no analytics service here): events are recorded in memory and go nowhere.
using System.Collections.Generic;

namespace OmniataSDK
{
	public class Omniata
	{
		static Omniata instance;
		public static Omniata Instance { get { return instance ?? (instance = new Omniata()); } }

		public readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

		public void TrackOm(string eventType, Dictionary<string, string> parameters)
		{
			events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventType, new Dictionary<string, string>(parameters ?? new Dictionary<string, string>())));
		}

		public void TrackOmRevenue(double total, string currencyCode, Dictionary<string, string> parameters)
		{
			Dictionary<string, string> p = new Dictionary<string, string>(parameters ?? new Dictionary<string, string>());
			p["total"] = total.ToString(System.Globalization.CultureInfo.InvariantCulture);
			p["currency_code"] = currencyCode;
			TrackOm("om_revenue", p);
		}
	}
}
