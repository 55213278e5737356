// Stand-in for App42's storage service (JSON documents per database and collection), answering from App42Store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SimpleJSON;
using NJ = Newtonsoft.Json.Linq;
using Rec = com.shephertz.app42.paas.sdk.csharp.App42Store.DocRec;

namespace com.shephertz.app42.paas.sdk.csharp.storage
{
	public class Storage : App42Response
	{
		internal string dbName, collectionName;
		internal List<JSONDocument> jsonDocList = new List<JSONDocument> ();
		public IList<JSONDocument> GetJsonDocList () { return jsonDocList; }

		internal override NJ.JToken Body ()
		{
			var arr = new NJ.JArray ();
			foreach (var d in jsonDocList) {
				var o = (NJ.JObject)SimpleJSON.JSONNode.Load (d.jsonDoc);
				o ["_id"] = new NJ.JObject { ["$oid"] = d.docId };
				o ["_$createdAt"] = d.createdAt;
				o ["_$updatedAt"] = d.updatedAt;
				arr.Add (o);
			}
			return new NJ.JObject { ["storage"] = new NJ.JObject { ["dbName"] = dbName, ["collectionName"] = collectionName, ["jsonDoc"] = arr, ["recordCount"] = totalRecords } };
		}

		public class JSONDocument
		{
			public string jsonDoc, docId, createdAt, updatedAt;
			public string GetJsonDoc () { return jsonDoc; }
			public string GetDocId () { return docId; }
			public string GetCreatedAt () { return createdAt; }
		}
	}

	// reads back a storage reply's JSON (Storage.ToString()), as custom code hands it over
	public class StorageResponseBuilder
	{
		public Storage BuildResponse (string json)
		{
			NJ.JToken st;
			try {
				st = SimpleJSON.JSONNode.Load (json).SelectToken ("app42.response.storage");
			} catch (Newtonsoft.Json.JsonException e) {
				throw new App42Exception ("Invalid storage response: " + e.Message, 1500);
			}
			if (st == null) throw new App42Exception ("Invalid storage response", 1500);
			var s = new Storage { dbName = (string)st ["dbName"], collectionName = (string)st ["collectionName"] };
			var docs = st ["jsonDoc"];
			foreach (var t in docs is NJ.JArray ? docs.Children ().ToList () : new List<NJ.JToken> { docs }) {
				var o = (NJ.JObject)t.DeepClone ();
				var d = new Storage.JSONDocument { docId = (string)o.SelectToken ("_id.$oid"), createdAt = (string)o ["_$createdAt"], updatedAt = (string)o ["_$updatedAt"] };
				o.Remove ("_id"); o.Remove ("_$createdAt"); o.Remove ("_$updatedAt");
				d.jsonDoc = o.ToString (Newtonsoft.Json.Formatting.None);
				s.jsonDocList.Add (d);
			}
			s.totalRecords = st ["recordCount"] != null ? (int)st ["recordCount"] : s.jsonDocList.Count;
			return s;
		}
	}

	public enum Operator { EQUALS, LIKE, AND, OR }
	public enum GeoOperator { NEAR }

	public class Query
	{
		internal Func<NJ.JObject, bool> match;
		internal Query (Func<NJ.JObject, bool> match) { this.match = match; }
	}

	public class GeoTag
	{
		internal double lat, lng;
		public void SetLat (double v) { lat = v; }
		public void SetLng (double v) { lng = v; }
	}

	public class GeoQuery
	{
		internal GeoTag center;
		internal GeoOperator op;
		internal double maxDistanceKm;
	}

	public static class QueryBuilder
	{
		public static Query Build (string key, object value, Operator op)
		{
			return new Query (doc => Compare (doc.SelectToken (key), value, op));
		}
		public static Query CompoundOperator (Query q1, Operator op, Query q2)
		{
			if (op == Operator.OR) return new Query (d => q1.match (d) || q2.match (d));
			return new Query (d => q1.match (d) && q2.match (d));
		}
		public static GeoQuery BuildGeoQuery (GeoTag tag, GeoOperator op, double maxDistance)
		{
			return new GeoQuery { center = tag, op = op, maxDistanceKm = maxDistance };
		}

		internal static string Text (object v)
		{
			if (v is NJ.JValue) v = ((NJ.JValue)v).Value;
			if (v is bool) return (bool)v ? "true" : "false";
			return v is NJ.JToken ? ((NJ.JToken)v).ToString (Newtonsoft.Json.Formatting.None) : Convert.ToString (v, CultureInfo.InvariantCulture);
		}
		internal static bool Compare (NJ.JToken field, object value, Operator op)
		{
			if (field == null || field.Type == NJ.JTokenType.Null) return false;
			string a = Text (field), b = Text (value);
			if (op == Operator.LIKE) {
				string pattern = Regex.Escape (b).Replace ("\\*", ".*").Replace ("%", ".*");
				if (pattern == Regex.Escape (b)) pattern = ".*" + pattern + ".*";
				return Regex.IsMatch (a, "^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}
			double x, y;
			return double.TryParse (a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse (b, NumberStyles.Float, CultureInfo.InvariantCulture, out y) ? x == y : a == b;
		}
	}

	public class StorageService : App42BaseService
	{
		GeoTag geoTag;
		HashSet<string> selectKeys;

		public void SetGeoTag (GeoTag tag) { geoTag = tag; }
		public void SetSelectKeys (HashSet<string> keys) { selectKeys = keys; }

		public void InsertJSONDocument (string dbName, string collectionName, string json, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var doc = Parse (json);
				var now = DateTime.UtcNow;
				var rec = new Rec { id = App42Store.NewId (), doc = doc, createdAt = now, updatedAt = now, loc = geoTag };
				geoTag = null;
				App42Store.Collection (Need (dbName, "dbName"), Need (collectionName, "collectionName"), true).Add (rec);
				return Result (dbName, collectionName, new List<Rec> { rec });
			});
		}
		public void InsertJSONDocument (string dbName, string collectionName, JSONClass json, App42CallBack callBack)
		{
			InsertJSONDocument (dbName, collectionName, json == null ? null : json.ToString (), callBack);
		}

		public void FindAllCollections (string dbName, App42CallBack callBack)
		{
			Answer (callBack, () => {
				var s = new Storage { dbName = dbName };
				foreach (var key in App42Store.docs.Keys.Where (k => k.StartsWith (dbName + "/", StringComparison.Ordinal)))
					s.jsonDocList.Add (new Storage.JSONDocument { jsonDoc = new NJ.JObject { ["collectionName"] = key.Substring (dbName.Length + 1) }.ToString (Newtonsoft.Json.Formatting.None) });
				if (s.jsonDocList.Count == 0) throw new App42NotFoundException ("Collections in db '" + dbName + "' do not exist.", 2605);
				s.totalRecords = s.jsonDocList.Count;
				return s;
			});
		}

		public void FindAllDocuments (string dbName, string collectionName, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, Docs (dbName, collectionName)));
		}
		public void FindAllDocuments (string dbName, string collectionName, int max, int offset, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, Docs (dbName, collectionName).Skip (Math.Max (0, offset)).Take (Math.Max (0, max)).ToList ()));
		}
		public void FindAllDocumentsCount (string dbName, string collectionName, App42CallBack callBack)
		{
			Answer (callBack, () => new Storage { dbName = dbName, collectionName = collectionName, totalRecords = Docs (dbName, collectionName).Count });
		}
		public void FindDocumentById (string dbName, string collectionName, string docId, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, Docs (dbName, collectionName).Where (d => d.id == docId).ToList ()));
		}
		public void FindDocumentByKeyValue (string dbName, string collectionName, string key, object value, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, ByKey (dbName, collectionName, key, value)));
		}
		public void FindDocumentsByQuery (string dbName, string collectionName, Query query, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, Docs (dbName, collectionName).Where (d => query.match (d.doc)).ToList ()));
		}
		public void FindDocumentsByLocation (string dbName, string collectionName, GeoQuery query, App42CallBack callBack)
		{
			Answer (callBack, () => Found (dbName, collectionName, Docs (dbName, collectionName)
				.Where (d => d.loc != null && Km (d.loc, query.center) <= query.maxDistanceKm)
				.OrderBy (d => Km (d.loc, query.center)).ToList ()));
		}

		public void UpdateDocumentByKeyValue (string dbName, string collectionName, string key, object value, string newJsonDoc, App42CallBack callBack)
		{
			Answer (callBack, () => Replace (dbName, collectionName, Must (dbName, collectionName, ByKey (dbName, collectionName, key, value)), newJsonDoc));
		}
		public void UpdateDocumentByKeyValue (string dbName, string collectionName, string key, object value, JSONClass newJsonDoc, App42CallBack callBack)
		{
			UpdateDocumentByKeyValue (dbName, collectionName, key, value, newJsonDoc == null ? null : newJsonDoc.ToString (), callBack);
		}
		public void UpdateDocumentByDocId (string dbName, string collectionName, string docId, string newJsonDoc, App42CallBack callBack)
		{
			Answer (callBack, () => Replace (dbName, collectionName, Must (dbName, collectionName, Docs (dbName, collectionName).Where (d => d.id == docId).ToList ()), newJsonDoc));
		}
		public void UpdateDocumentByDocId (string dbName, string collectionName, string docId, JSONClass newJsonDoc, App42CallBack callBack)
		{
			UpdateDocumentByDocId (dbName, collectionName, docId, newJsonDoc == null ? null : newJsonDoc.ToString (), callBack);
		}
		public void SaveOrUpdateDocumentByKeyValue (string dbName, string collectionName, string key, object value, string newJsonDoc, App42CallBack callBack)
		{
			if (ByKey (dbName, collectionName, key, value).Count == 0)
				InsertJSONDocument (dbName, collectionName, newJsonDoc, callBack);
			else
				UpdateDocumentByKeyValue (dbName, collectionName, key, value, newJsonDoc, callBack);
		}
		public void SaveOrUpdateDocumentByKeyValue (string dbName, string collectionName, string key, object value, JSONClass newJsonDoc, App42CallBack callBack)
		{
			SaveOrUpdateDocumentByKeyValue (dbName, collectionName, key, value, newJsonDoc == null ? null : newJsonDoc.ToString (), callBack);
		}

		public void DeleteDocumentById (string dbName, string collectionName, string docId, App42CallBack callBack)
		{
			Answer (callBack, () => Delete (dbName, collectionName, Docs (dbName, collectionName).Where (d => d.id == docId).ToList ()));
		}
		public void DeleteDocumentsByKeyValue (string dbName, string collectionName, string key, object value, App42CallBack callBack)
		{
			Answer (callBack, () => Delete (dbName, collectionName, ByKey (dbName, collectionName, key, value)));
		}
		public void DeleteAllDocuments (string dbName, string collectionName, App42CallBack callBack)
		{
			Answer (callBack, () => Delete (dbName, collectionName, Docs (dbName, collectionName)));
		}

		// the store, as the custom code reads and writes it too
		internal static List<Rec> Docs (string db, string coll)
		{
			var list = App42Store.Collection (db, coll, false);
			return list == null ? new List<Rec> () : list.ToList ();
		}
		internal static List<Rec> ByKey (string db, string coll, string key, object value)
		{
			return Docs (db, coll).Where (d => QueryBuilder.Compare (d.doc.SelectToken (key ?? string.Empty), value, Operator.EQUALS)).ToList ();
		}
		internal static NJ.JObject Parse (string json)
		{
			try {
				var o = SimpleJSON.JSONNode.Load (Need (json, "json")) as NJ.JObject;
				if (o != null) return o;
			} catch (Newtonsoft.Json.JsonException) {
			}
			throw new App42Exception ("The request parameters are invalid. Passed JSON string '" + json + "' is not valid.", 1400);
		}
		internal static Storage Result (string db, string coll, List<Rec> recs, HashSet<string> keys = null)
		{
			var s = new Storage { dbName = db, collectionName = coll, totalRecords = recs.Count };
			foreach (var r in recs) {
				var doc = r.doc;
				if (keys != null && keys.Count > 0) {
					doc = new NJ.JObject ();
					foreach (var p in r.doc.Properties ().Where (p => keys.Contains (p.Name))) doc.Add (p.Name, p.Value.DeepClone ());
				}
				s.jsonDocList.Add (new Storage.JSONDocument { jsonDoc = doc.ToString (Newtonsoft.Json.Formatting.None), docId = r.id, createdAt = App42Store.Time (r.createdAt), updatedAt = App42Store.Time (r.updatedAt) });
			}
			return s;
		}
		internal static Storage Replace (string db, string coll, List<Rec> recs, string json)
		{
			var doc = Parse (json);
			foreach (var r in recs) {
				r.doc = (NJ.JObject)doc.DeepClone ();
				r.updatedAt = DateTime.UtcNow;
			}
			return Result (db, coll, recs);
		}
		Storage Found (string db, string coll, List<Rec> recs) { return Result (db, coll, Must (db, coll, recs), selectKeys); }
		static List<Rec> Must (string db, string coll, List<Rec> recs)
		{
			if (recs.Count == 0) throw new App42NotFoundException ("No document in collection '" + coll + "' of db '" + db + "' matches.", 2601);
			return recs;
		}
		static App42Response Delete (string db, string coll, List<Rec> recs)
		{
			Must (db, coll, recs);
			App42Store.Collection (db, coll, false).RemoveAll (recs.Contains);
			return new App42Response { totalRecords = recs.Count };
		}
		static double Km (GeoTag a, GeoTag b)
		{
			double r = Math.PI / 180, dLat = (b.lat - a.lat) * r, dLng = (b.lng - a.lng) * r;
			double h = Math.Sin (dLat / 2) * Math.Sin (dLat / 2) + Math.Cos (a.lat * r) * Math.Cos (b.lat * r) * Math.Sin (dLng / 2) * Math.Sin (dLng / 2);
			return 6371 * 2 * Math.Asin (Math.Min (1, Math.Sqrt (h)));
		}
	}
}
