// Stand-in for ShepHertz App42's client SDK (the game's server can't be had here): every service answers from one in-memory
// store kept for the process (App42Store; App42Store.Reset() empties it, for tests, and lays the server's PvP settings anew). A call's work is done at once and
// its answer comes on the next frame, as the SDK's answers come back later: the callback's OnSuccess/OnException runs then; an exception thrown inside a
// callback is logged, as the SDK's worker thread would.
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp.achievement;
using com.shephertz.app42.paas.sdk.csharp.customcode;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using com.shephertz.app42.paas.sdk.csharp.session;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.upload;
using com.shephertz.app42.paas.sdk.csharp.user;
using NJ = Newtonsoft.Json.Linq;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess (object response);
		void OnException (Exception ex);
	}

	public class App42Exception : Exception
	{
		int appErrorCode;
		public App42Exception (string message, int appErrorCode) : base (message) { this.appErrorCode = appErrorCode; }
		public int GetAppErrorCode () { return appErrorCode; }
	}

	public class App42NotFoundException : App42Exception
	{
		public App42NotFoundException (string message, int appErrorCode) : base (message, appErrorCode) { }
	}

	public static class App42Log
	{
		public static void Console (string message) { System.Console.WriteLine ("App42: " + message); }
	}

	// what every service call answers with; ToString() gives the reply's JSON
	public class App42Response
	{
		internal int totalRecords;
		string strResponse;
		internal virtual NJ.JToken Body () { return new NJ.JObject (); }
		public int GetTotalRecords () { return totalRecords; }
		public string GetStrResponse ()
		{
			if (strResponse == null) {
				var res = new NJ.JObject { ["success"] = true };
				foreach (var p in (NJ.JObject)Body ()) res [p.Key] = p.Value;
				strResponse = new NJ.JObject { ["app42"] = new NJ.JObject { ["response"] = res } }.ToString (Newtonsoft.Json.Formatting.None);
			}
			return strResponse;
		}
		public override string ToString () { return GetStrResponse (); }
	}

	public class App42BaseService
	{
		internal string apiKey, secretKey, adminKey, sessionId;
		internal Dictionary<string, string> metaHeaders = new Dictionary<string, string> ();
		public void SetAdminKey (string key) { adminKey = key; }
		public void SetSessionId (string id) { sessionId = id; }
		public string GetSessionId () { return sessionId; }
		public void SetOtherMetaHeaders (Dictionary<string, string> headers) { metaHeaders = headers ?? new Dictionary<string, string> (); }

		// runs one call against the store and answers through the callback
		internal static void Answer (App42CallBack cb, Func<object> work)
		{
			object result;
			try {
				result = work ();
			} catch (App42Exception e) {
				UnityEngine.Engine.Later (() => cb.OnException (e));
				return;
			}
			UnityEngine.Engine.Later (() => cb.OnSuccess (result));
		}
		internal static string Need (string value, string name)
		{
			if (string.IsNullOrEmpty (value))
				throw new App42Exception ("The request parameters are invalid. " + name + " is missing.", 1400);
			return value;
		}
	}

	public class ServiceAPI
	{
		string apiKey, secretKey;
		public ServiceAPI (string apiKey, string secretKey) { this.apiKey = apiKey; this.secretKey = secretKey; }
		T Build<T> () where T : App42BaseService, new () { return new T { apiKey = apiKey, secretKey = secretKey }; }
		public StorageService BuildStorageService () { return Build<StorageService> (); }
		public UserService BuildUserService () { return Build<UserService> (); }
		public SessionService BuildSessionService () { return Build<SessionService> (); }
		public SocialService BuildSocialService () { return Build<SocialService> (); }
		public PushNotificationService BuildPushNotificationService () { return Build<PushNotificationService> (); }
		public AchievementService BuildAchievementService () { return Build<AchievementService> (); }
		public UploadService BuildUploadService () { return Build<UploadService> (); }
		public CustomCodeService BuildCustomCodeService () { return Build<CustomCodeService> (); }
	}

	public static class App42API
	{
		static ServiceAPI api = new ServiceAPI (string.Empty, string.Empty);
		public static StorageService BuildStorageService () { return api.BuildStorageService (); }
		public static UserService BuildUserService () { return api.BuildUserService (); }
		public static SessionService BuildSessionService () { return api.BuildSessionService (); }
		public static SocialService BuildSocialService () { return api.BuildSocialService (); }
		public static PushNotificationService BuildPushNotificationService () { return api.BuildPushNotificationService (); }
		public static AchievementService BuildAchievementService () { return api.BuildAchievementService (); }
		public static UploadService BuildUploadService () { return api.BuildUploadService (); }
		public static CustomCodeService BuildCustomCodeService () { return api.BuildCustomCodeService (); }
	}

	// the backend's data, for the running process
	public static class App42Store
	{
		internal class UserRec { public string name, password, email; public bool locked; public List<string> roles = new List<string> (); public User.Profile profile; }
		internal class SessionRec { public string id, user; public DateTime createdOn; public DateTime? invalidatedOn; public Dictionary<string, string> attributes = new Dictionary<string, string> (); }
		internal class DocRec { public string id; public NJ.JObject doc; public DateTime createdAt, updatedAt; public GeoTag loc; }
		internal class FileRec { public string name, user, type, url, description; }
		internal class AchievementRec { public string user, name, game, description; public DateTime on; }

		internal static Dictionary<string, UserRec> users;
		internal static Dictionary<string, SessionRec> sessions;
		internal static Dictionary<string, List<DocRec>> docs;  // key: db + "/" + collection
		internal static Dictionary<string, string> achievementDefs;
		internal static List<AchievementRec> achievements;
		internal static List<FileRec> files;
		internal static Dictionary<string, string> fbLinks;     // user -> Facebook access token
		internal static Dictionary<string, string> statuses;    // user or token -> last status posted
		internal static Dictionary<string, HashSet<string>> devices, channels; // user -> device tokens / channels
		internal static int counter;

		static App42Store () { Reset (); }

		public static void Reset ()
		{
			users = new Dictionary<string, UserRec> ();
			sessions = new Dictionary<string, SessionRec> ();
			docs = new Dictionary<string, List<DocRec>> ();
			achievementDefs = new Dictionary<string, string> ();
			achievements = new List<AchievementRec> ();
			files = new List<FileRec> ();
			fbLinks = new Dictionary<string, string> ();
			statuses = new Dictionary<string, string> ();
			devices = new Dictionary<string, HashSet<string>> ();
			channels = new Dictionary<string, HashSet<string>> ();
			counter = 0;
			GameServer.Seed ();
		}

		internal static string NewId () { return DateTime.UtcNow.Ticks.ToString ("x").PadLeft (16, '0') + (++counter).ToString ("x8"); }
		internal static string Time (DateTime t) { return t.ToUniversalTime ().ToString ("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"); }
		internal static List<DocRec> Collection (string db, string coll, bool create)
		{
			List<DocRec> list;
			if (!docs.TryGetValue (db + "/" + coll, out list) && create)
				docs [db + "/" + coll] = list = new List<DocRec> ();
			return list;
		}
		internal static HashSet<string> Set (Dictionary<string, HashSet<string>> map, string key)
		{
			HashSet<string> s;
			if (!map.TryGetValue (key, out s)) map [key] = s = new HashSet<string> ();
			return s;
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.avatar
{
	class AvatarNamespace { }
}

namespace com.shephertz.app42.paas.sdk.csharp.xml
{
	class XmlNamespace { }
}
