// Stand-in for the SimpleJSON that App42's Unity SDK ships (JSONNode, JSONClass, JSONArray, JSONData, JObject): thin wrappers over Newtonsoft.Json tokens, which do the parsing and writing.
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using NJ = Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public class JSONNode
	{
		internal NJ.JToken t;
		internal JSONNode (NJ.JToken t) { this.t = t; }

		internal static NJ.JToken Load (string s)
		{
			using (var r = new JsonTextReader (new StringReader (s)) { DateParseHandling = DateParseHandling.None })
				return NJ.JToken.ReadFrom (r);
		}
		internal static JSONNode Wrap (NJ.JToken t)
		{
			if (t == null) return null;
			if (t is NJ.JObject) return new JSONClass (t);
			if (t is NJ.JArray) return new JSONArray (t);
			return new JSONData (t);
		}
		static NJ.JToken Tok (JSONNode n) { return n == null ? NJ.JValue.CreateNull () : n.t; }

		public JSONNode this [string key] {
			get { var o = t as NJ.JObject; return o == null ? null : Wrap (o [key]); }
			set { ((NJ.JObject)t) [key] = Tok (value); }
		}
		public JSONNode this [int i] {
			get { var a = t as NJ.JArray; return a == null || i < 0 || i >= a.Count ? null : Wrap (a [i]); }
			set { ((NJ.JArray)t) [i] = Tok (value); }
		}
		public void Add (string key, JSONNode value) { ((NJ.JObject)t) [key] = Tok (value); }
		public void Add (JSONNode value) { ((NJ.JArray)t).Add (Tok (value)); }

		public int Count { get { var c = t as NJ.JContainer; return c == null ? 0 : c.Count; } }

		// a leaf's text; an object's or array's JSON
		public string Value {
			get {
				var v = t as NJ.JValue;
				if (v == null) return ToString ();
				if (v.Value == null) return null;
				if (v.Value is bool) return (bool)v.Value ? "true" : "false";
				return Convert.ToString (v.Value, CultureInfo.InvariantCulture);
			}
			set { ((NJ.JValue)t).Value = value; }
		}
		public int AsInt { get { double d; return int.TryParse (Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : double.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0; } }
		public float AsFloat { get { return (float)AsDouble; } }
		public double AsDouble { get { double d; return double.TryParse (Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; } }
		public bool AsBool { get { bool b; return bool.TryParse (Value, out b) ? b : AsDouble != 0; } }
		public JSONArray AsArray { get { return t is NJ.JArray ? new JSONArray (t) : null; } }

		public override string ToString () { return t.ToString (Formatting.None); }

		public static implicit operator string (JSONNode n) { return n == null ? null : n.Value; }
		public static implicit operator JSONNode (string s) { return new JSONData (s); }
		public static implicit operator JSONNode (int v) { return new JSONData (v); }
		public static implicit operator JSONNode (long v) { return new JSONData (new NJ.JValue (v)); }
		public static implicit operator JSONNode (float v) { return new JSONData (v); }
		public static implicit operator JSONNode (double v) { return new JSONData (v); }
		public static implicit operator JSONNode (bool v) { return new JSONData (v); }
	}

	public class JSONClass : JSONNode
	{
		public JSONClass () : base (new NJ.JObject ()) { }
		internal JSONClass (NJ.JToken t) : base (t) { }
	}

	public class JSONArray : JSONNode
	{
		public JSONArray () : base (new NJ.JArray ()) { }
		internal JSONArray (NJ.JToken t) : base (t) { }
	}

	public class JSONData : JSONNode
	{
		public JSONData (string v) : base (new NJ.JValue (v)) { }
		public JSONData (int v) : base (new NJ.JValue (v)) { }
		public JSONData (float v) : base (new NJ.JValue (v)) { }
		public JSONData (double v) : base (new NJ.JValue (v)) { }
		public JSONData (bool v) : base (new NJ.JValue (v)) { }
		internal JSONData (NJ.JToken t) : base (t) { }
	}

	// App42's custom-code reply: any JSON value; a string cast to it is kept as text
	public class JObject : JSONNode
	{
		internal JObject (NJ.JToken t) : base (t) { }
		public static JObject Parse (string json) { return new JObject (Load (json)); }
		public static implicit operator JObject (string s) { return s == null ? null : new JObject (new NJ.JValue (s)); }
	}
}
