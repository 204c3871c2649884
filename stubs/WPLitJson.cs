// Stand-in for the WPLitJson library: its JsonMapper, handing on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace WPLitJson
{
	public static class JsonMapper
	{
		public static T ToObject<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}
	}
}
