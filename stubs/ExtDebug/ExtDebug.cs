// Stand-in for ExtDebug (a debug-drawing helper, not available here): it draws nothing, as there
// is no renderer.
using UnityEngine;

public static class ExtDebug
{
	public static void DrawBox(Vector3 origin, Vector3 halfExtents, Quaternion orientation, Color color)
	{
	}
}
