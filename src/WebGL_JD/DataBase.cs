/*
 * Wraps Unity's JsonUtility to convert T to and from JSON, and reads a JSON array into a List<T>
 * through a private wrapper type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace WebGL_JD
{
	[Serializable]
	public class DataBase<T>
	{
		public static string SaveToString(T obj)
		{
           return JsonUtility.ToJson(obj);
        }

		public static T CreateModelFromJSON(string jsonString)
		{
           return JsonUtility.FromJson<T>(jsonString);
        }

        /// <summary>
        /// Parses a JSON array string into List&lt;T&gt;.
        /// </summary>
        public static List<T> CreateListFromJSON(string jsonString)
        {
            // JsonUtility cannot parse a top-level array, so the text is embedded as a field; for
            // example, "[1,2]" becomes {"items":[1,2]}.
            return JsonUtility.FromJson<ListWrapper>("{\"items\":" + jsonString + "}").items;
        }

        [Serializable]
        private class ListWrapper
        {
            public List<T> items;
        }

    }
}
