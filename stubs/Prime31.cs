// Stand-in for Prime31's Utils (plug-in helper): logs an object as JSON.
using System.Text.Json;

namespace Prime31 {
	public static class Utils {
		public static void logObject(object obj) { UnityEngine.Debug.Log(JsonSerializer.Serialize(obj)); }
	}
}
