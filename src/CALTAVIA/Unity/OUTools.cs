/*
 * Reparents a child under a parent without changing its local position, rotation or scale, and
 * copies the parent's layer to the child object alone. Nothing happens if either argument is null.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public struct OUTools
    {
        public static void AddChild(GameObject parent, GameObject child)
        {
            if (child != null && parent != null)
            {
                Transform t = child.transform;
                Vector3 pos = t.localPosition;
                Quaternion rot = t.localRotation;
                Vector3 scale = t.localScale;

                // Assigning parent preserves world placement, so the saved local values are
                // written back afterwards.
                t.parent = parent.transform;

                t.localPosition = pos;
                t.localRotation = rot;
                t.localScale = scale;

                child.layer = parent.layer;
            }
        }
    }
}
