/*
 * Draws and picks NGUI widgets for debug windows. HighLightWidget outlines a widget's four world
 * corners with immediate-mode GL lines, using a material created once and shared, and can fill the
 * outline translucently. The pick methods draw a label and, only on a mouse-up event, gather all
 * loaded objects of a given type. They then hit-test each one by projecting its corners through
 * the current UICamera into screen space and checking the mouse against their bounding rectangle.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Unity
{
    public static class FFNGUIDebug
    {
        /// <summary>
        /// Created on first use and kept; HideAndDontSave keeps it out of the hierarchy and out of
        /// saved scenes.
        /// </summary>
        static Material lineMaterial;

        static void CreateLineMaterial()
        {
            // Unity's bool conversion is false for a destroyed material too, so that case is
            // rebuilt as well.
            if (!lineMaterial)
            {
                // Unity has a built-in shader that is useful for drawing
                // simple colored things.
                Shader shader = Shader.Find("Hidden/Internal-Colored");
                lineMaterial = new Material(shader);
                lineMaterial.hideFlags = HideFlags.HideAndDontSave;
                // Turn on alpha blending
                lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                // Turn backface culling off
                lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
                // Turn off depth writes
                lineMaterial.SetInt("_ZWrite", 0);
            }
        }

        public static void HighLightWidget(UIWidget widget, Color border, bool fill)
        {
            CreateLineMaterial();
            // apply the line material
            lineMaterial.SetPass(0);
            var vs = widget.worldCorners;
            GL.Begin(GL.LINES);
            GL.Color(border);
            // GL.LINES takes vertex pairs: (0,1), (1,2), (2,3), (3,0); the modulo closes the
            // outline.
            for (int i = 0; i < 4; ++i)
            {
                GL.Vertex(vs[i]);
                GL.Vertex(vs[(i + 1) % 4]);
            }
            GL.End();

            if (fill)
            {
                var color = border;
                // Fill alpha is fixed at 0.3 whatever the border alpha, blended by the
                // SrcAlpha/OneMinusSrcAlpha setup.
                color.a = 0.3f;
                GL.Begin(GL.QUADS);
                GL.Color(color);
                // One quad from the corners in the same perimeter order the outline loop relies
                // on.
                for (int i = 0; i < 4; ++i)
                {
                    GL.Vertex(vs[i]);
                }
                GL.End();
            }
        }

        /// <summary>
        /// pick widget under mouse
        /// for debug window
        /// </summary>
        public static UIWidget PickWidget(String text, Type type, UIWidget widget)
        {
            GUILayout.Label(text);
            // On any other event the passed-in widget comes back unchanged, so callers keep a
            // selection by passing it back in; a click on nothing returns null.
            if (Event.current != null && Event.current.type == UnityEngine.EventType.MouseUp)
            {
                widget = RaycastWidgetUnderMouse(GetVisibleWidgets(type));
            }
            return widget;
        }

        public static List<UIWidget> PickAllWidgets(String text, Type type, List<UIWidget> widget)
        {
            GUILayout.Label(text);
            if (Event.current != null && Event.current.type == UnityEngine.EventType.MouseUp)
            {
                widget = RaycastAllWidgetsUnderMouse(GetVisibleWidgets(type));
            }
            return widget;
        }

        public static Boolean ClickAnyWhere()
        {
            return Event.current != null && Event.current.type == UnityEngine.EventType.MouseUp;
        }

        public static UIWidget[] GetVisibleWidgets(Type type)
        {
            // The type must be UIWidget or a subclass, since every found object is cast to
            // UIWidget.
            return UnityEngine.Object.FindObjectsOfType(type).Cast<UIWidget>().ToArray();
        }

        public static List<UIWidget> RaycastAllWidgetsUnderMouse(UIWidget[] widgets)
        {
            List<UIWidget> widgets_under_mouse = new List<UIWidget>();
            foreach (UIWidget widget in widgets)
            {
                if (HitTest(widget, Input.mousePosition))
                    widgets_under_mouse.Add(widget);
            }
            return widgets_under_mouse;
        }

        public static UIWidget RaycastWidgetUnderMouse(UIWidget[] widgets)
        {
            UIWidget hit = null;
            int depth_max = 0;
            foreach (UIWidget widget in widgets)
            {
                int depth = NGUITools.CalculateRaycastDepth(widget.gameObject);
                // The first hit is taken whatever its depth, and a later hit replaces it only with
                // a strictly greater depth other than Int32.MaxValue. For hits at depths 5, 3, 7
                // the result is the depth-7 widget, and ties keep the earlier one.
                if (HitTest(widget, Input.mousePosition) && (hit == null || (depth != Int32.MaxValue && depth > depth_max)))
                {
                    hit = widget;
                    depth_max = depth;
                }
            }
            return hit;
        }

        static Boolean HitTest(UIWidget widget, Vector3 mousePosition)
        {
            // With no current UI camera nothing can be projected, so nothing is hit.
            if (UICamera.currentCamera == null)
                return false;
            // Works on a copy so the projected points don't overwrite the array worldCorners
            // returned.
            Vector3[] corners = widget.worldCorners.ToArray();
            for (int i = 0, imax = corners.Length; i < imax; ++i)
                corners[i] = UICamera.currentCamera.WorldToScreenPoint(corners[i]);
            // Both the projected corners and Input.mousePosition are screen pixels from the
            // bottom-left. A rotated widget is tested against its enclosing rectangle, so clicks
            // just outside it can still hit.
            Rect aabb = ToAABB(corners);
            return aabb.Contains(mousePosition);
        }

        /// <summary>
        /// Needs at least one corner. For (10,20), (10,80), (50,80), (50,20) this gives Rect(10,
        /// 20, 40, 60).
        /// </summary>
        static Rect ToAABB(Vector3[] corners)
        {
            float min_x, max_x;
            min_x = max_x = corners[0].x;
            float min_y, max_y;
            min_y = max_y = corners[0].y;
            for (int i = 1; i < corners.Length; ++i)
            {
                Vector2 v = corners[i];
                if (v.x < min_x)
                    min_x = v.x;
                if (v.x > max_x)
                    max_x = v.x;
                if (v.y < min_y)
                    min_y = v.y;
                if (v.y > max_y)
                    max_y = v.y;
            }
            return new Rect(min_x, min_y, max_x - min_x, max_y - min_y);
        }
    }
}
