// Stand-in for UnityScript.Lang.Extensions from Unity's UnityScript runtime, which comes only with
// the engine: the one member the scripts call.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array array)
		{
			return array.Length;
		}
	}
}
