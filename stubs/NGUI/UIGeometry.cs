// Stands in for the UI widget library (NGUI): the vertex buffers a widget fills; nothing draws them.
using UnityEngine;

public class UIGeometry
{
	public BetterList<Vector3> verts = new BetterList<Vector3>();
	public BetterList<Vector2> uvs = new BetterList<Vector2>();
	public BetterList<Color32> cols = new BetterList<Color32>();

	public void Clear ()
	{
		verts.Clear();
		uvs.Clear();
		cols.Clear();
	}

	/// Moves the vertices by the matrix (from the widget's space to the panel's).
	public void ApplyTransform (Matrix4x4 widgetToPanel)
	{
		for (int i = 0; i < verts.size; ++i) verts.buffer[i] = widgetToPanel.MultiplyPoint3x4(verts.buffer[i]);
	}

	/// Appends this geometry's vertices to the given buffers (normals and tangents are not kept).
	public void WriteToBuffers (BetterList<Vector3> v, BetterList<Vector2> u, BetterList<Color32> c, BetterList<Vector3> n, BetterList<Vector4> t)
	{
		for (int i = 0; i < verts.size; ++i)
		{
			v.Add(verts.buffer[i]);
			if (i < uvs.size) u.Add(uvs.buffer[i]);
			if (i < cols.size) c.Add(cols.buffer[i]);
		}
	}
}
