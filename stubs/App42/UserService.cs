// Stand-in for App42's user service (accounts, passwords, locks, roles, profiles), answering from App42Store.
using System;
using System.Collections.Generic;
using System.Linq;
using NJ = Newtonsoft.Json.Linq;
using Rec = com.shephertz.app42.paas.sdk.csharp.App42Store.UserRec;

namespace com.shephertz.app42.paas.sdk.csharp.user
{
	public static class UserGender
	{
		public const string MALE = "Male";
		public const string FEMALE = "Female";
	}

	public class User : App42Response
	{
		public string userName, password, email, sessionId;
		public bool accountLocked;
		public IList<string> roleList = new List<string> ();
		public Profile profile;

		public string GetSessionId () { return sessionId; }
		public Profile GetProfile () { return profile; }

		internal override NJ.JToken Body ()
		{
			if (userName == null) return new NJ.JObject { ["totalRecords"] = totalRecords };
			var u = new NJ.JObject { ["userName"] = userName, ["email"] = email, ["accountLocked"] = accountLocked, ["role"] = new NJ.JArray (roleList) };
			if (sessionId != null) u ["sessionId"] = sessionId;
			if (profile != null) u ["profile"] = NJ.JObject.FromObject (profile);
			return new NJ.JObject { ["users"] = new NJ.JObject { ["user"] = u } };
		}

		public class Profile
		{
			public string firstName, lastName, sex, mobile, homeLandLine, officeLandLine, city, state, country;
			public DateTime? dateOfBirth;
			public Profile (User user) { if (user != null) user.profile = this; }
			public void SetFirstName (string v) { firstName = v; }
			public void SetLastName (string v) { lastName = v; }
			public void SetSex (string v) { sex = v; }
			public void SetMobile (string v) { mobile = v; }
			public void SetHomeLandLine (string v) { homeLandLine = v; }
			public void SetOfficeLandLine (string v) { officeLandLine = v; }
			public void SetCity (string v) { city = v; }
			public void SetState (string v) { state = v; }
			public void SetCountry (string v) { country = v; }
			public void SetDateOfBirth (DateTime v) { dateOfBirth = v; }
		}
	}

	public class UserService : App42BaseService
	{
		public void CreateUser (string userName, string password, string emailId, App42CallBack callBack)
		{
			CreateUser (userName, password, emailId, null, callBack);
		}
		public void CreateUser (string userName, string password, string emailId, IList<string> roleList, App42CallBack callBack)
		{
			Answer (callBack, () => {
				Need (userName, "userName"); Need (password, "password"); Need (emailId, "emailId");
				if (App42Store.users.ContainsKey (userName))
					throw new App42Exception ("The request parameters are invalid. Username '" + userName + "' already exists.", 2001);
				if (App42Store.users.Values.Any (u => u.email == emailId))
					throw new App42Exception ("The request parameters are invalid. User with emailId '" + emailId + "' already exists.", 2005);
				var rec = new Rec { name = userName, password = password, email = emailId };
				if (roleList != null) rec.roles.AddRange (roleList);
				App42Store.users [userName] = rec;
				return Out (rec, NewSession (userName));
			});
		}

		public void Authenticate (string userName, string password, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var rec = Find (userName);
				if (rec.locked) throw new App42Exception ("UserName '" + userName + "' is locked.", 2004);
				if (rec.password != password) throw new App42Exception ("UserName/Password did not match. Authentication Failed.", 2002);
				return Out (rec, NewSession (userName));
			});
		}

		public void GetUser (string userName, App42CallBack callBack) { Answer (callBack, () => Out (Find (userName))); }
		public void GetUserByEmailId (string emailId, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var rec = App42Store.users.Values.FirstOrDefault (u => u.email == emailId);
				if (rec == null) throw new App42NotFoundException ("User with the emailId '" + emailId + "' does not exist.", 2000);
				return Out (rec);
			});
		}
		public void GetAllUsers (App42CallBack callBack) { Answer (callBack, () => List (App42Store.users.Values, 0, int.MaxValue)); }
		public void GetAllUsers (int max, int offset, App42CallBack callBack) { Answer (callBack, () => List (App42Store.users.Values, offset, max)); }
		public void GetAllUsersCount (App42CallBack callBack) { Answer (callBack, () => new User { totalRecords = App42Store.users.Count }); }
		public void GetLockedUsers (App42CallBack callBack) { Answer (callBack, () => List (App42Store.users.Values.Where (u => u.locked), 0, int.MaxValue)); }
		public void GetLockedUsers (int max, int offset, App42CallBack callBack) { Answer (callBack, () => List (App42Store.users.Values.Where (u => u.locked), offset, max)); }
		public void GetLockedUsersCount (App42CallBack callBack) { Answer (callBack, () => new User { totalRecords = App42Store.users.Values.Count (u => u.locked) }); }

		public void UpdateEmail (string userName, string emailId, App42CallBack callBack)
		{
			Answer (callBack, () => { var rec = Find (userName); rec.email = Need (emailId, "emailId"); return Out (rec); });
		}
		// "deletePermanent" in the meta headers makes no difference here: the account is gone either way
		public void DeleteUser (string userName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var rec = Find (userName);
				App42Store.users.Remove (userName);
				foreach (var s in App42Store.sessions.Values.Where (s => s.user == userName && s.invalidatedOn == null)) s.invalidatedOn = DateTime.UtcNow;
				return Out (rec);
			});
		}
		public void ChangeUserPassword (string userName, string oldPassword, string newPassword, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var rec = Find (userName);
				if (rec.password != oldPassword) throw new App42Exception ("Old Password is not matching for user '" + userName + "'.", 2003);
				rec.password = Need (newPassword, "newPassword");
				return Out (rec);
			});
		}
		// no mail goes out: the new password is only set
		public void ResetUserPassword (string userName, App42CallBack callBack)
		{
			Answer (callBack, () => { var rec = Find (userName); rec.password = App42Store.NewId (); return Out (rec); });
		}
		public void LockUser (string userName, App42CallBack callBack) { Answer (callBack, () => { var rec = Find (userName); rec.locked = true; return Out (rec); }); }
		public void UnlockUser (string userName, App42CallBack callBack) { Answer (callBack, () => { var rec = Find (userName); rec.locked = false; return Out (rec); }); }

		public void Logout (string sessionId, App42CallBack callBack)
		{
			Answer (callBack, () => {
				App42Store.SessionRec s;
				if (!App42Store.sessions.TryGetValue (sessionId ?? string.Empty, out s) || s.invalidatedOn != null)
					throw new App42NotFoundException ("Session with Id '" + sessionId + "' does not exist.", 2702);
				s.invalidatedOn = DateTime.UtcNow;
				Rec rec;
				return App42Store.users.TryGetValue (s.user, out rec) ? Out (rec) : new User { userName = s.user };
			});
		}

		public void CreateOrUpdateProfile (User user, App42CallBack callBack)
		{
			Answer (callBack, () => { var rec = Find (user == null ? null : user.userName); rec.profile = user.profile; return Out (rec); });
		}
		public void AssignRoles (string userName, IList<string> roleList, App42CallBack callBack)
		{
			Answer (callBack, () => { var rec = Find (userName); rec.roles.AddRange (roleList.Where (r => !rec.roles.Contains (r))); return Out (rec); });
		}
		public void GetRolesByUser (string userName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var rec = Find (userName);
				if (rec.roles.Count == 0) throw new App42NotFoundException ("Roles for the user '" + userName + "' do not exist.", 2008);
				return Out (rec);
			});
		}
		public void RevokeAllRoles (string userName, App42CallBack callBack)
		{
			Answer (callBack, () => { var rec = Find (userName); rec.roles.Clear (); return Out (rec); });
		}

		internal static Rec Find (string userName)
		{
			Rec rec;
			if (!App42Store.users.TryGetValue (Need (userName, "userName"), out rec))
				throw new App42NotFoundException ("User by the name '" + userName + "' does not exist.", 2000);
			return rec;
		}
		internal static string NewSession (string userName)
		{
			var s = new App42Store.SessionRec { id = App42Store.NewId (), user = userName, createdOn = DateTime.UtcNow };
			App42Store.sessions [s.id] = s;
			return s.id;
		}
		static User Out (Rec rec, string sessionId = null)
		{
			return new User { userName = rec.name, email = rec.email, accountLocked = rec.locked, roleList = rec.roles.ToList (), profile = rec.profile, sessionId = sessionId };
		}
		static IList<User> List (IEnumerable<Rec> recs, int offset, int max)
		{
			var list = recs.Skip (Math.Max (0, offset)).Take (Math.Max (0, max)).Select (r => Out (r)).ToList ();
			if (list.Count == 0) throw new App42NotFoundException ("Users do not exist.", 2006);
			return list;
		}
	}
}
