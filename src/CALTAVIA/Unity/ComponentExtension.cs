using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Null-safe setters for objects, components and widgets, callable from code and Lua.
    /// </summary>
    public static class ComponentExtension
    {
        public static void SetActiveEx(this GameObject go, bool active)
        {
            if (go != null && go.activeSelf != active) go.SetActive(active);
        }

        public static void SetActiveEx(this Component comp, bool active)
        {
            if (comp != null) comp.gameObject.SetActiveEx(active);
        }

        public static void SetActiveEx(this UIWidget widget, bool active)
        {
            if (widget != null) widget.cachedGameObject.SetActiveEx(active);
        }

        public static void SetNameEx(this GameObject go, string name)
        {
            if (go != null) go.name = name;
        }

        /// <summary>
        /// Darkened widgets are drawn in grey.
        /// </summary>
        public static void SetDarkenEx(this UIWidget widget, bool darken)
        {
            if (widget != null) widget.grayScale = darken;
        }

        /// <summary>
        /// Darkens or restores every widget on the object and under it.
        /// </summary>
        public static void SetDarkenEx(this GameObject go, bool darken)
        {
            if (go == null) return;
            var widgets = go.GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < widgets.Length; i++)
                widgets[i].SetDarkenEx(darken);
        }

        public static void SetDarkenEx(this Component comp, bool darken)
        {
            if (comp != null) comp.gameObject.SetDarkenEx(darken);
        }

        /// <summary>
        /// Darkens by halving the colour and restores by doubling it, so calls must alternate.
        /// </summary>
        public static void SetDarkenColorEx(this UIWidget widget, bool darken)
        {
            if (widget == null) return;
            float ratio = darken ? 0.5f : 2.0f;
            Color c = widget.color;
            c.r *= ratio;
            c.g *= ratio;
            c.b *= ratio;
            widget.color = c;
        }

        /// <summary>
        /// Sets the colour but keeps the widget's own alpha.
        /// </summary>
        public static void SetColorEx(this UIWidget widget, Color color)
        {
            if (widget == null) return;
            color.a = widget.color.a;
            widget.color = color;
        }

        public static void SetColorIncludeAplhaEx(this UIWidget widget, Color color)
        {
            if (widget != null) widget.color = color;
        }

        public static void SetAlphaEx(this UIWidget widget, float alpha)
        {
            if (widget != null) widget.alpha = alpha;
        }
    }
}
