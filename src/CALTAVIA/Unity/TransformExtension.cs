/*
 * Null-tolerant helpers for reparenting, editing local position, enumerating direct children and
 * resetting a local pose. Reparenting assigns Transform.parent, which keeps the world pose. Each
 * variant therefore either restores the captured local values or calls ResetLocalEx afterward to
 * put the object at the new parent's origin.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public static class TransformExtension
    {
        /// <summary>
        /// 设置父对象, 并且保持scale和rotation（加前缀Ex表明是Extension)
        /// </summary>
        public static void SetParentEx(this Transform trans, Transform parent, bool peserveScaleAndRotation = true)
        {
            if (trans)
            {
                if (peserveScaleAndRotation)
                {
                    // Assigning parent keeps the world pose, so the local values change; capturing
                    // them first lets them be restored. Example: localScale 2 under a 0.5-scale
                    // parent is world 1. Under a 1-scale parent it would become 1, and restoring
                    // makes it 2 again.
                    Vector3 scale = trans.localScale;
                    Quaternion rot = trans.localRotation;

                    trans.parent = parent;

                    trans.localScale = scale;
                    trans.localRotation = rot;
                }
                else
                {
                    trans.parent = parent;
                    // Here scale is forced to one, while position and rotation keep the values
                    // Unity adjusted to hold the world pose.
                    trans.localScale = Vector3.one;
                }
            }
        }
        /// <summary>
        /// 设置父对象, 并且重置localPosotion，localRotation, localScale
        /// </summary>
        public static void SetParentExAndResetLocal(this Transform target, Transform parent)
        {
            if (target == null || parent == null) return;
            target.parent = parent;
            // The reset runs after reparenting, so zero position, identity rotation and unit scale
            // are relative to the new parent.
            target.ResetLocalEx();
        }

        public static void SetParentExAndResetLocal(this Transform target, GameObject parent)
        {
            if (target == null || parent == null) return;
            target.parent = parent.transform;
            target.ResetLocalEx();
        }
        public static void SetParentExAndResetLocal(this GameObject target, Transform parent)
        {
            // Unlike the other overloads, a null parent is not rejected: the object moves to the
            // scene root and is then reset.
            if (target == null) return;
            target.transform.parent = parent;
            target.ResetLocalEx();
        }
        public static void SetParentExAndResetLocal(this GameObject target, GameObject parent)
        {
            if (target == null || parent == null) return;
            target.transform.parent = parent.transform;
            target.ResetLocalEx();
        }
        public static void SetLocalPositionEx(this GameObject obj, Vector3 pos)
        {
            if (obj != null)
            {
                obj.transform.localPosition = pos;
            }
        }
        public static void SetLocalPositionEx(this Transform trans, Vector3 pos)
        {
            if (trans != null)
            {
                trans.localPosition = pos;
            }
        }
        public static void SetXEx(this Transform trans, float x)
        {
            if (trans)
            {
                // localPosition returns a Vector3 copy, so the copy is changed and the whole
                // vector is assigned back.
                Vector3 pos = trans.localPosition;
                pos.x = x;
                trans.localPosition = pos;
            }
        }
        public static void SetYEx(this Transform trans, float y)
        {
            if (trans)
            {
                Vector3 pos = trans.localPosition;
                pos.y = y;
                trans.localPosition = pos;
            }
        }
        public static void SetZEx(this Transform trans, float z)
        {
            if (trans)
            {
                Vector3 pos = trans.localPosition;
                pos.z = z;
                trans.localPosition = pos;
            }
        }

        /// <summary>
        /// 遍历该节点下所有直属子节点
        /// </summary>
        /// <returns>每个直属子节点</returns>
        public static IEnumerable<Transform> ListDirectChildrenEx(this Transform tr)
        {
            // childCount is read once when enumeration starts, and children are yielded lazily by
            // index.
            for (int i = 0, imax = tr.childCount; i < imax; ++i)
            {
                Transform child = tr.GetChild(i);
                yield return child;
            }
        }
        /// <summary>
        /// 重置节点的Local属性.比如 postion == t.postion == new Vector3(0f,0f,0f)
        /// </summary>
        public static void ResetLocalEx(this GameObject go)
        {
            if (go != null)
            {
                // Same reset as the Transform overload, reached through go.transform.
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
        }
        /// <summary>
        /// 重置节点的Local属性.比如 postion == t.postion == new Vector3(0f,0f,0f)
        /// </summary>
        public static void ResetLocalEx(this Transform trans)
        {
            if (trans != null)
            {
                trans.localPosition = Vector3.zero;
                trans.localRotation = Quaternion.identity;
                trans.localScale = Vector3.one;
            }
        }
    }
}
