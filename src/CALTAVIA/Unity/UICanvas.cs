/*
 * Bakes the widgets of list items into one vertex batch per material, and shows each batch through
 * a child UICanvasForMaterial. Calls go in order. BeginIncrementalDraw records the layout, finds
 * the parent panel and resets the counters. DrawGameObject or DrawWidget then append each widget's
 * vertices to its material's batch and grow that batch's bounds in this transform's local space.
 * EndDraw replaces the child canvases with one per batch. Batches stay in geomForMats across draws
 * until Clear. EndDraw does nothing when no widget was drawn since BeginIncrementalDraw.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// realtime 2d view.
/// for 2d-spare effect ui view
/// </summary>
namespace CALTAVIA.Unity
{
	public class UICanvas : GUIView
	{
		/// <summary>
		/// A material's vertex batch, with bounds in the canvas's local space.
		/// </summary>
		private class GeomWithBounds
		{
            public UIGeometry geom;
			public Bounds bounds;
		}

		private readonly Dictionary<Material, GeomWithBounds> geomForMats =
            new Dictionary<Material, GeomWithBounds>();
		private UIPanel panel;
		private UILayout layout;

		public void BeginIncrementalDraw(UILayout layout)
		{
			this.layout = layout;
			// A UIPanel must exist in the parents; DrawWidget and EndDraw dereference it.
			panel = NGUITools.FindInParents<UIPanel>(gameObject);
			panel.ForceUpdateTransformMatrix();

			frameOffset = 0;
		    drawAnything = false;
		}

		public void DrawGameObject(UIListItem item)
		{
			if (item == null)
				return;

			// Includes inactive children.
			IEnumerable<UIWidget> widgets = item.GetComponentsInChildren<UIWidget>(true).ToList();
			// The item's own widget is added as well; GetComponentsInChildren already includes it,
			// so the union keeps a single copy.
			widgets = widgets.Union(new[] {item.GetComponent<UIWidget>()}).Where(x => x != null);

			// Each material group draws only enabled widgets, in ascending depth, so higher-depth
			// vertices come later in the batch.
			var widgetGroups = widgets.GroupBy(x => x.material);

			foreach (var widgetGroup in widgetGroups)
			{
				//sorting the commands by rendering order
				var renderCommands = from widget in widgetGroup where widget.enabled orderby  widget.depth select widget;

				foreach (var cmd in renderCommands)
					DrawWidget(cmd);
			}
		}

		private bool drawAnything;

		public void EndDraw()
		{
            if (!drawAnything)
                return;

            // Also destroys inactive children.
            foreach (var dc in this.GetComponentsInChildren<UICanvasForMaterial>(true))
			{
				GameObject.DestroyImmediate(dc.gameObject);
			}

			UpdateDrawCall();
		}

        public void Clear()
        {
            // Drops the batches, then destroys the child canvases.
            geomForMats.Clear();
            foreach (var dc in this.GetComponentsInChildren<UICanvasForMaterial>(true))
            {
                GameObject.DestroyImmediate(dc.gameObject);
            }
        }

		private void UpdateDrawCall()
		{
            foreach (var p in geomForMats)
			{
			    var geo = p.Value.geom;
                geo.ApplyTransform(Matrix4x4.identity);

                // The name is the key/value pair's string form.
                GameObject go = new GameObject("_Canvas_for_" + p);
				Transform t = go.transform;
				t.parent = CacheTransform;

				go.layer = CacheGameObject.layer;

                UICanvasForMaterial dc = go.AddComponent<UICanvasForMaterial>();
				dc.Geometry = geo;
				dc.material = p.Key;
				dc.pivot = UIWidget.Pivot.Top;
				// Reads layout, so BeginIncrementalDraw must have run first.
				dc.width = layout.width;
				dc.height = layout.height;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
				// The bounds always contain the canvas origin.
				p.Value.bounds.Encapsulate(Vector3.zero);
                dc.SetBounds(p.Value.bounds);
			}
		}

		private int frameOffset = 0;

		public void DrawWidget(UIWidget widget)
		{
		    drawAnything = true;
			GeomWithBounds geomWithBounds;
			if (geomForMats.ContainsKey(widget.material))
				geomWithBounds = geomForMats[widget.material];
			else
			{
                geomWithBounds = new GeomWithBounds { geom = new UIGeometry(), bounds = new Bounds() };
                geomForMats[widget.material] = geomWithBounds;
			}


		    // A widget with no panel is attached to the canvas's panel before its geometry is
		    // updated.
		    if (widget.panel == null)
		    {
		        widget.panel = panel;
                panel.AddWidget(widget);
		    }
            
            // frameOffset grows by one per widget, so each widget in one pass gets a different
            // value. Example: at frame 100, widgets get 100, 99, 98.
            widget.UpdateGeometry(Time.frameCount - frameOffset);
			// Appends positions, UVs and colours only; no normals or tangents.
			widget.WriteToBuffers(geomWithBounds.geom.verts, geomWithBounds.geom.uvs, geomWithBounds.geom.cols, null, null);

            frameOffset++;

            var b = CalculateRelativeWidgetBounds(CacheTransform, widget);
            geomWithBounds.bounds.Encapsulate(b);
        }

        /// <summary>
        /// Moves the widget's four rectangle corners from widget space into root's local space and
        /// returns their axis-aligned box.
        /// </summary>
        private static Bounds CalculateRelativeWidgetBounds(Transform root, UIWidget w)
        {
            Vector2 size = new Vector2(w.width, w.height);
            Vector2 pivotOffset = w.pivotOffset;
            Transform wCachedT = w.cachedTransform;
            Matrix4x4 toLocal = root.worldToLocalMatrix;
            Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            float left = (pivotOffset.x + 0.5f) * size.x;

            float bottom = (pivotOffset.y - 0.5f) * size.y;

            size *= 0.5f;

            Vector3 v = new Vector3(left - size.x, bottom - size.y, 0f);
            v = wCachedT.TransformPoint(v);
            v = toLocal.MultiplyPoint3x4(v);
            vMax = Vector3.Max(v, vMax);
            vMin = Vector3.Min(v, vMin);

            v = new Vector3(left - size.x, bottom + size.y, 0f);
            v = wCachedT.TransformPoint(v);
            v = toLocal.MultiplyPoint3x4(v);
            vMax = Vector3.Max(v, vMax);
            vMin = Vector3.Min(v, vMin);

            v = new Vector3(left + size.x, bottom - size.y, 0f);
            v = wCachedT.TransformPoint(v);
            v = toLocal.MultiplyPoint3x4(v);
            vMax = Vector3.Max(v, vMax);
            vMin = Vector3.Min(v, vMin);

            v = new Vector3(left + size.x, bottom + size.y, 0f);
            v = wCachedT.TransformPoint(v);
            v = toLocal.MultiplyPoint3x4(v);
            vMax = Vector3.Max(v, vMax);
            vMin = Vector3.Min(v, vMin);

            Bounds bounds = new Bounds(vMin, Vector3.zero);
			bounds.Encapsulate(vMax);
            return bounds;
		}
	}
}
