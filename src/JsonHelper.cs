/*
 * JsonUtility cannot parse a top-level JSON array, so getJsonArray wraps the text in an object
 * with an "array" field. arrayToJson writes the same wrapped shape.
 */
using UnityEngine;

public class JsonHelper
{
	public JsonHelper ()
	{
	}

	public static T[] getJsonArray<T> (string json)
	{
		string newJson = "{ \"array\": " + json + "}";
		Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(newJson);
		return wrapper.array;
	}

	public static string arrayToJson<T> (T[] array)
	{
		Wrapper<T> wrapper = new Wrapper<T> ();
		wrapper.array = array;
		return JsonUtility.ToJson (wrapper);
	}

	[System.Serializable]
	private class Wrapper<T>
	{
		public T[] array;
	}
}
