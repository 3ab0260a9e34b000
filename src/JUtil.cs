using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace Zensator
{
	public static class JUtil
	{
		/// <summary>
		/// Serializable classes keep their private fields, and every object records its concrete
		/// type, so a manager reads back as the type it was written from.
		/// </summary>
		static readonly JsonSerializerSettings _jsonSettings = new JsonSerializerSettings
		{
			ContractResolver = new DefaultContractResolver { IgnoreSerializableAttribute = false },
			TypeNameHandling = TypeNameHandling.Objects,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			Formatting = Formatting.Indented,
		};

		public static void SerializeBinary(string filename, object obj)
		{
			using (var stream = File.Create(filename))
			{
				new BinaryFormatter().Serialize(stream, obj);
			}
		}

		public static T DeserializeBinary<T>(string filename)
		{
			using (var stream = File.OpenRead(filename))
			{
				return (T)new BinaryFormatter().Deserialize(stream);
			}
		}

		public static T DeserializeBinary<T>(byte[] data)
		{
			using (var stream = new MemoryStream(data))
			{
				return (T)new BinaryFormatter().Deserialize(stream);
			}
		}

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj, _jsonSettings);
		}

		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json, _jsonSettings);
		}

		public static void WriteAllText(string filename, string text)
		{
			File.WriteAllText(filename, text);
		}

		/// <summary>
		/// Blocks the caller until the operation is done.
		/// </summary>
		public static void WaitSync(AsyncOperation operation)
		{
			while (!operation.isDone)
				Thread.Sleep(1);
		}

		/// <summary>
		/// The stage query value of the page URL; 0 when it is absent or not a number.
		/// </summary>
		public static int GetStageInUrl()
		{
			int query = Application.absoluteURL.IndexOf('?');
			if (query < 0)
				return 0;

			int.TryParse(HttpUtility.ParseQueryString(Application.absoluteURL.Substring(query)).Get("stage"), out int stage);
			return stage;
		}
	}
}
