// Stands in for the Unity engine's standard assets' virtual sticks (CrossPlatformInputManager).
// It is not the Unity engine: the host sets each axis, and the scripts read it.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		private static Dictionary<string, float> Axes = new Dictionary<string, float>();

		public static float GetAxis (string name)
		{
			return Axes.GetValueOrDefault(name);
		}

		public static void SetAxis (string name, float value)
		{
			Axes[name] = value;
		}
	}
}
