using UnityEngine;

/// <summary>
/// The game's additions to NGUITools.
/// </summary>
public static class NGUIToolsEx
{
	/// <summary>
	/// Size of the root's virtual screen: its active height and the width the screen's aspect gives it.
	/// </summary>
	public static Vector2 RootSize(this UIRoot root)
	{
		Vector2 screen = root.screenSize;
		float height = root.activeHeight;
		return new Vector2(height * screen.x / screen.y, height);
	}

	/// <summary>
	/// Adds one quad over rect with the uv rect and a flat colour.
	/// </summary>
	public static void AddVert(Rect rect, Rect uv, Color32 color, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		verts.Add(new Vector3(rect.xMin, rect.yMin));
		verts.Add(new Vector3(rect.xMin, rect.yMax));
		verts.Add(new Vector3(rect.xMax, rect.yMax));
		verts.Add(new Vector3(rect.xMax, rect.yMin));
		uvs.Add(new Vector2(uv.xMin, uv.yMin));
		uvs.Add(new Vector2(uv.xMin, uv.yMax));
		uvs.Add(new Vector2(uv.xMax, uv.yMax));
		uvs.Add(new Vector2(uv.xMax, uv.yMin));
		cols.Add(color);
		cols.Add(color);
		cols.Add(color);
		cols.Add(color);
	}
}
