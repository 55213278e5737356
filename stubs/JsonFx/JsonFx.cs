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
			Converters = { new StringEnumConverter() }
		};

		public static string Serialize(object value) { return JsonConvert.SerializeObject(value, Settings); }
	}
}
