// Stand-in for JsonFx.Json (the library isn't here): reads and writes JSON through Newtonsoft.Json with JsonFx's mapping.
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class JsonIgnoreAttribute : Attribute {}

	public static class JsonReader
	{
		public static T Deserialize<T>(string value) { return JsonConvert.DeserializeObject<T>(value, JsonWriter.Settings); }
	}

	// JsonFx reads a value of no given type (an object member, a Dictionary<string, object>'s values) as: an object →
	// Dictionary<string, object>, an array → an array of its items' common type (object[] when they differ), a whole
	// number → int (long when larger), another number → double
	class UntypedConverter : JsonConverter
	{
		public override bool CanConvert(Type t) { return t == typeof(object); }
		public override bool CanWrite { get { return false; } }
		public override void WriteJson(Newtonsoft.Json.JsonWriter w, object value, JsonSerializer s) { throw new NotSupportedException(); }

		public override object ReadJson(Newtonsoft.Json.JsonReader r, Type t, object existing, JsonSerializer s)
		{
			return Read(Newtonsoft.Json.Linq.JToken.ReadFrom(r));
		}

		static object Read(Newtonsoft.Json.Linq.JToken token)
		{
			switch (token.Type) {
			case Newtonsoft.Json.Linq.JTokenType.Object:
				var dict = new System.Collections.Generic.Dictionary<string, object>();
				foreach (var p in (Newtonsoft.Json.Linq.JObject)token)
					dict[p.Key] = Read(p.Value);
				return dict;
			case Newtonsoft.Json.Linq.JTokenType.Array:
				var items = new System.Collections.Generic.List<object>();
				Type common = null;
				foreach (var item in token) {
					object v = Read(item);
					Type vt = v == null ? typeof(object) : v.GetType();
					common = common == null || common == vt ? vt : typeof(object);
					items.Add(v);
				}
				Array array = Array.CreateInstance(common ?? typeof(object), items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue(items[i], i);
				return array;
			case Newtonsoft.Json.Linq.JTokenType.Integer:
				long n = token.ToObject<long>();
				return n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n;
			case Newtonsoft.Json.Linq.JTokenType.Float:
				return token.ToObject<double>();
			default:
				return ((Newtonsoft.Json.Linq.JValue)token).Value;
			}
		}
	}

	public static class JsonWriter
	{
		// JsonFx maps public fields and read-write properties, skips [JsonIgnore], writes enums by name and replaces what the constructor set.
		class Resolver : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
			{
				JsonProperty p = base.CreateProperty(member, ms);
				PropertyInfo pi = member as PropertyInfo;
				if (member.IsDefined(typeof(JsonIgnoreAttribute), true) || (pi != null && (pi.GetSetMethod() == null || pi.GetIndexParameters().Length > 0)))
					p.Ignored = true;
				return p;
			}
		}

		internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings {
			ContractResolver = new Resolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			MissingMemberHandling = MissingMemberHandling.Ignore,
			Converters = { new StringEnumConverter(), new UntypedConverter() }
		};

		public static string Serialize(object value) { return JsonConvert.SerializeObject(value, Settings); }
	}
}
