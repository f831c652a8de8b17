/*
 * A widget that draws a prebuilt UIGeometry with one material; UICanvas creates one per batch.
 * Assigning Geometry marks the widget changed, so OnFill copies the stored geometry again.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class UICanvasForMaterial : UIWidget
	{
		private Vector2 size = Vector2.one;
		private UIGeometry geom;
		private Material mat;

		public UIGeometry Geometry { get { return geom; } set { geom = value; MarkAsChanged(); } }

		public override Vector2 localSize { get { return size; } }
		public override Material material
		{ 
			get { return mat; } 
			// Switching material leaves the old panel and makes a new one. The same value does
			// nothing, and null leaves no panel.
			set {
				if (mat != value)
				{
					if (mat != null && panel != null) panel.RemoveWidget(this);
					panel = null;
					mat = value;
					if (mat != null) CreatePanel();
				}
			}
		}

	    public void SetBounds(Bounds bounds)
	    {
	        // Width is max.x and height is -min.y. Example: min (-50, -200) and size (300, 200)
	        // give (250, 200), the extent right of and below the top pivot.
	        size = new Vector2(bounds.size.x + bounds.min.x, bounds.size.y - bounds.max.y);
	    }

		public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) 
		{
			if (geom != null)
				geom.WriteToBuffers (verts, uvs, cols, null, null);
		}
	}
}
