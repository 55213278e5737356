using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using SimpleJSON;

namespace AssemblyCSharp
{
	// runs our server-side (App42 custom code) services
	public class NetworkingBackend
	{
		public enum Service
		{
			Ping,
			Echo,
			CreateNewPlayer,
			ReduceAP,
			ReducePP,
			CreateNewCritterFromToken,
			GetServerTime,
			GetRankings,
			GetOwnRank,
			GetPossibleMatches,
			UpdateRankings,
			ApplyPVPRewards
		}

		public static string[] ServiceNames = { "ping", "echo", "createnewplayer", "reduceap", "reducepp", "createnewcritterfromtoken", "getservertime",
			"getrankings", "getownrank", "getpossiblematches", "updaterankings", "applypvprewards" };

		private CustomCodeService customCodeService;

		public NetworkingBackend (ServiceAPI serviceAPI)
		{
			customCodeService = serviceAPI.BuildCustomCodeService ();
		}

		public void SetSessionId (string newSessionId)
		{
			customCodeService.SetSessionId (newSessionId);
		}

		public void RunBackendCode (string serviceName, JSONClass jsonBody, NetworkingBackendCallback callBack)
		{
			customCodeService.RunJavaCode (serviceName, jsonBody, callBack);
		}
	}
}
