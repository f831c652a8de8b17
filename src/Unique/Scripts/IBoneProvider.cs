/*
 * Defines a contract for attaching a Transform to a named bone, with per-axis position and
 * rotation choices and optional smoothing.
 */
using UnityEngine;

namespace Unique.Scripts
{
    public interface IBoneProvider
    {
        void AttachObject(string boneName, Transform go, XYZBool pos, XYZBool rotation, bool smooth, float smoothFactor);
    }
}
