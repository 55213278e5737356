// Stand-in for App42's session, social, push-notification, achievement and upload services, answering from App42Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.user;
using NJ = Newtonsoft.Json.Linq;

namespace com.shephertz.app42.paas.sdk.csharp.session
{
	public class Session : App42Response
	{
		internal string userName, sessionId, createdOn, invalidatedOn;
		internal IList<Attribute> attributeList;
		public string GetUserName () { return userName; }
		public string GetSessionId () { return sessionId; }
		public string GetInvalidatedOn () { return invalidatedOn; }
		public IList<Attribute> GetAttributeList () { return attributeList; }
		internal override NJ.JToken Body ()
		{
			var s = new NJ.JObject { ["userName"] = userName, ["sessionId"] = sessionId, ["createdOn"] = createdOn, ["invalidatedOn"] = invalidatedOn };
			if (attributeList != null) s ["attributes"] = new NJ.JArray (attributeList.Select (a => new NJ.JObject { ["name"] = a.name, ["value"] = a.value }));
			return new NJ.JObject { ["session"] = s };
		}

		public class Attribute
		{
			internal string name, value;
			public string GetName () { return name; }
			public string GetValue () { return value; }
		}
	}

	public class SessionService : App42BaseService
	{
		// a user's open session, or a new one (isCreate); without isCreate and without an open session: not found
		public void GetSession (string userName, App42CallBack callBack) { GetSession (userName, true, callBack); }
		public void GetSession (string userName, bool isCreate, App42CallBack callBack)
		{
			Answer (callBack, () => {
				UserService.Find (userName);
				var open = App42Store.sessions.Values.LastOrDefault (s => s.user == userName && s.invalidatedOn == null);
				if (open == null && !isCreate) throw new App42NotFoundException ("No open session for user '" + userName + "'.", 2700);
				return Out (open ?? App42Store.sessions [UserService.NewSession (userName)], false);
			});
		}
		public void Invalidate (string sessionId, App42CallBack callBack)
		{
			Answer (callBack, () => { var s = Find (sessionId); s.invalidatedOn = DateTime.UtcNow; return Out (s, false); });
		}
		public void SetAttribute (string sessionId, string attributeName, string attributeValue, App42CallBack callBack)
		{
			Answer (callBack, () => { var s = Find (sessionId); s.attributes [Need (attributeName, "attributeName")] = attributeValue; return Out (s, true); });
		}
		public void GetAllAttributes (string sessionId, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var s = Find (sessionId);
				if (s.attributes.Count == 0) throw new App42NotFoundException ("Session '" + sessionId + "' has no attributes.", 2703);
				return Out (s, true);
			});
		}
		public void RemoveAttribute (string sessionId, string attributeName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var s = Find (sessionId);
				if (!s.attributes.Remove (attributeName ?? string.Empty)) throw new App42NotFoundException ("Attribute '" + attributeName + "' does not exist.", 2703);
				return Out (s, true);
			});
		}
		public void RemoveAllAttributes (string sessionId, App42CallBack callBack)
		{
			Answer (callBack, () => { var s = Find (sessionId); s.attributes.Clear (); return Out (s, true); });
		}

		static App42Store.SessionRec Find (string sessionId)
		{
			App42Store.SessionRec s;
			if (!App42Store.sessions.TryGetValue (sessionId ?? string.Empty, out s) || s.invalidatedOn != null)
				throw new App42NotFoundException ("Session with Id '" + sessionId + "' does not exist.", 2702);
			return s;
		}
		static Session Out (App42Store.SessionRec s, bool withAttributes)
		{
			return new Session {
				userName = s.user, sessionId = s.id, createdOn = App42Store.Time (s.createdOn),
				invalidatedOn = s.invalidatedOn.HasValue ? App42Store.Time (s.invalidatedOn.Value) : null,
				attributeList = withAttributes ? s.attributes.Select (p => new Session.Attribute { name = p.Key, value = p.Value }).ToList () : null,
				totalRecords = 1
			};
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.social
{
	public class Social : App42Response
	{
		internal string userName, status, facebookAppId, facebookAccessToken;
		internal IList<Friends> friendList;
		public string GetUserName () { return userName; }
		public string GetStatus () { return status; }
		public string GetFacebookAppId () { return facebookAppId; }
		public string GetFacebookAccessToken () { return facebookAccessToken; }
		public string GetTwitterAccessToken () { return null; }
		public string GetLinkedinAccessToken () { return null; }
		public IList<Friends> GetFriendList () { return friendList; }
		internal override NJ.JToken Body ()
		{
			var s = new NJ.JObject { ["userName"] = userName, ["status"] = status };
			if (friendList != null) s ["friends"] = new NJ.JArray (friendList.Select (f => new NJ.JObject { ["name"] = f.name, ["id"] = f.id, ["installed"] = f.installed }));
			return new NJ.JObject { ["social"] = s };
		}

		public class Friends
		{
			internal string name, id, picture;
			internal bool installed;
			public string GetName () { return name; }
			public string GetId () { return id; }
			public bool GetInstalled () { return installed; }
			public string GetPicture () { return picture; }
		}
	}

	// Facebook isn't reached: a user's friends are the other players who linked a Facebook account here
	public class SocialService : App42BaseService
	{
		public void LinkUserFacebookAccount (string userName, string accessToken, App42CallBack callBack)
		{
			LinkUserFacebookAccount (userName, accessToken, null, null, callBack);
		}
		public void LinkUserFacebookAccount (string userName, string accessToken, string appId, string appSecret, App42CallBack callBack)
		{
			Answer (callBack, () => {
				UserService.Find (userName);
				App42Store.fbLinks [userName] = Need (accessToken, "accessToken");
				return new Social { userName = userName, facebookAccessToken = accessToken, facebookAppId = appId };
			});
		}
		public void GetFacebookFriendsFromAccessToken (string accessToken, App42CallBack callBack)
		{
			Answer (callBack, () => {
				string me = Owner (accessToken);
				var friends = App42Store.fbLinks.Keys.Where (u => u != me)
					.Select (u => new Social.Friends { name = u, id = u, installed = true, picture = string.Empty }).ToList<Social.Friends> ();
				return new Social { userName = me, facebookAccessToken = accessToken, friendList = friends };
			});
		}
		public void UpdateFacebookStatus (string accessToken, string status, App42CallBack callBack) { Post (accessToken, status, callBack); }
		public void FacebookPublishStream (string accessToken, string fileName, string filePath, string message, App42CallBack callBack) { Post (accessToken, message, callBack); }
		public void FacebookLinkPost (string accessToken, string link, string message, App42CallBack callBack) { Post (accessToken, message, callBack); }
		public void FacebookLinkPostWithCustomThumbnail (string accessToken, string link, string message, string pictureUrl, string fileName, string description, App42CallBack callBack)
		{
			Post (accessToken, message, callBack);
		}

		void Post (string accessToken, string message, App42CallBack callBack)
		{
			Answer (callBack, () => {
				string me = Owner (accessToken);
				App42Store.statuses [me] = message;
				return new Social { userName = me, status = message };
			});
		}
		static string Owner (string accessToken)
		{
			Need (accessToken, "accessToken");
			var me = App42Store.fbLinks.FirstOrDefault (p => p.Value == accessToken).Key;
			if (me == null) throw new App42NotFoundException ("No user is linked to this Facebook access token.", 3400);
			return me;
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.pushNotification
{
	public enum DeviceType { iOS, ANDROID, WP7 }

	public class PushNotification : App42Response
	{
		internal string userName, deviceToken, channelName;
		internal DeviceType type;
		internal override NJ.JToken Body ()
		{
			return new NJ.JObject { ["push"] = new NJ.JObject { ["userName"] = userName, ["deviceToken"] = deviceToken, ["channelName"] = channelName, ["type"] = type.ToString () } };
		}
	}

	// nothing is pushed: devices and channel subscriptions are only kept
	public class PushNotificationService : App42BaseService
	{
		public void StoreDeviceToken (string userName, string deviceToken, DeviceType type, App42CallBack callBack)
		{
			Answer (callBack, () => {
				App42Store.Set (App42Store.devices, Need (userName, "userName")).Add (Need (deviceToken, "deviceToken"));
				return new PushNotification { userName = userName, deviceToken = deviceToken, type = type };
			});
		}
		public void SubscribeToChannel (string channel, string userName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				App42Store.Set (App42Store.channels, Need (userName, "userName")).Add (Need (channel, "channel"));
				return new PushNotification { userName = userName, channelName = channel };
			});
		}
		public void SubscribeToChannel (string channel, string userName, string deviceToken, DeviceType type, App42CallBack callBack)
		{
			Answer (callBack, () => {
				App42Store.Set (App42Store.devices, Need (userName, "userName")).Add (Need (deviceToken, "deviceToken"));
				App42Store.Set (App42Store.channels, userName).Add (Need (channel, "channel"));
				return new PushNotification { userName = userName, channelName = channel, deviceToken = deviceToken, type = type };
			});
		}
		public void ReSubscribeDevice (string userName, string deviceToken, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var set = App42Store.Set (App42Store.devices, Need (userName, "userName"));
				set.Clear ();
				set.Add (Need (deviceToken, "deviceToken"));
				return new PushNotification { userName = userName, deviceToken = deviceToken };
			});
		}
		public void DeleteAllDevices (string userName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				if (!App42Store.devices.Remove (Need (userName, "userName"))) throw new App42NotFoundException ("No device of user '" + userName + "' is stored.", 1700);
				return new PushNotification { userName = userName };
			});
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.achievement
{
	public class Achievement : App42Response
	{
		internal string userName, name, gameName, description, achievedOn;
		public string GetName () { return name; }
		internal override NJ.JToken Body ()
		{
			return new NJ.JObject { ["achievements"] = new NJ.JObject { ["achievement"] = new NJ.JObject { ["userName"] = userName, ["name"] = name, ["gameName"] = gameName, ["description"] = description, ["achievedOn"] = achievedOn } } };
		}
	}

	// the game's achievements are made on the App42 console, which isn't here: earning one not yet created creates it
	public class AchievementService : App42BaseService
	{
		public void CreateAchievement (string achievementName, string description, App42CallBack callBack)
		{
			Answer (callBack, () => {
				if (App42Store.achievementDefs.ContainsKey (Need (achievementName, "achievementName")))
					throw new App42Exception ("Achievement with the name '" + achievementName + "' already exists.", 4801);
				App42Store.achievementDefs [achievementName] = description;
				return new Achievement { name = achievementName, description = description };
			});
		}
		public void EarnAchievement (string userName, string achievementName, string gameName, string description, App42CallBack callBack)
		{
			Answer (callBack, () => {
				Need (userName, "userName"); Need (achievementName, "achievementName");
				if (App42Store.achievements.Any (a => a.user == userName && a.name == achievementName && a.game == gameName))
					throw new App42Exception ("User '" + userName + "' has already earned the achievement '" + achievementName + "'.", 4805);
				if (!App42Store.achievementDefs.ContainsKey (achievementName)) App42Store.achievementDefs [achievementName] = description;
				var rec = new App42Store.AchievementRec { user = userName, name = achievementName, game = gameName, description = description, on = DateTime.UtcNow };
				App42Store.achievements.Add (rec);
				return Out (rec);
			});
		}
		public void GetAllAchievementsForUserInGame (string userName, string gameName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				IList<Achievement> list = App42Store.achievements.Where (a => a.user == userName && a.game == gameName).Select (Out).ToList ();
				if (list.Count == 0) throw new App42NotFoundException ("User '" + userName + "' has no achievement in game '" + gameName + "'.", 4802);
				return list;
			});
		}
		static Achievement Out (App42Store.AchievementRec a)
		{
			return new Achievement { userName = a.user, name = a.name, gameName = a.game, description = a.description, achievedOn = App42Store.Time (a.on) };
		}
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.upload
{
	public class Upload : App42Response
	{
		internal IList<File> fileList = new List<File> ();
		public IList<File> GetFileList () { return fileList; }
		internal override NJ.JToken Body ()
		{
			return new NJ.JObject { ["upload"] = new NJ.JObject { ["files"] = new NJ.JArray (fileList.Select (f => new NJ.JObject { ["name"] = f.name, ["userName"] = f.userName, ["type"] = f.type, ["url"] = f.url, ["description"] = f.description })) } };
		}

		public class File
		{
			internal string name, userName, type, url, description;
			public string GetName () { return name; }
			public string GetUrl () { return url; }
			public string GetTinyUrl () { return url; }
			public string GetDescription () { return description; }
		}
	}

	// nothing is copied: a file's url is its local path as a file:// url
	public class UploadService : App42BaseService
	{
		public void UploadFile (string name, string filePath, string fileType, string description, App42CallBack callBack)
		{
			UploadFileForUser (name, null, filePath, fileType, description, callBack);
		}
		public void UploadFileForUser (string name, string userName, string filePath, string fileType, string description, App42CallBack callBack)
		{
			Answer (callBack, () => {
				if (App42Store.files.Any (f => f.name == Need (name, "name") && f.user == userName))
					throw new App42Exception ("File with the name '" + name + "' already exists.", 2100);
				var rec = new App42Store.FileRec { name = name, user = userName, type = fileType, description = description, url = new Uri (Path.GetFullPath (Need (filePath, "filePath"))).AbsoluteUri };
				App42Store.files.Add (rec);
				return Out (new[] { rec });
			});
		}
		public void GetFileByName (string name, App42CallBack callBack) { Answer (callBack, () => Out (Match (name, null, false))); }
		public void GetFileByUser (string name, string userName, App42CallBack callBack) { Answer (callBack, () => Out (Match (name, userName, true))); }
		public void GetAllFiles (App42CallBack callBack) { Answer (callBack, () => Out (Match (null, null, false))); }
		public void RemoveFileByName (string name, App42CallBack callBack) { Answer (callBack, () => Remove (Match (name, null, false))); }
		public void RemoveFileByUser (string name, string userName, App42CallBack callBack) { Answer (callBack, () => Remove (Match (name, userName, true))); }
		public void RemoveAllFiles (App42CallBack callBack) { Answer (callBack, () => Remove (Match (null, null, false))); }

		static List<App42Store.FileRec> Match (string name, string userName, bool byUser)
		{
			var list = App42Store.files.Where (f => (name == null || f.name == name) && (!byUser || f.user == userName)).ToList ();
			if (list.Count == 0) throw new App42NotFoundException ("File" + (name == null ? "s" : " '" + name + "'") + " not found.", 2101);
			return list;
		}
		static Upload Remove (List<App42Store.FileRec> list)
		{
			App42Store.files.RemoveAll (list.Contains);
			return Out (list);
		}
		static Upload Out (IEnumerable<App42Store.FileRec> recs)
		{
			var u = new Upload ();
			foreach (var f in recs) u.fileList.Add (new Upload.File { name = f.name, userName = f.user, type = f.type, url = f.url, description = f.description });
			u.totalRecords = u.fileList.Count;
			return u;
		}
	}
}
