/*
 * Adapts GUIFlyAttrWnd so that window animation, scene-light hiding and label positions are
 * decided by script functions called through CallLua. The UIResource component items supply named
 * GameObjects for label lookups. Each override falls back to the base behaviour or to Vector3.zero
 * when the script gives no usable answer.
 */
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class GUIUniversalWindow : GUIFlyAttrWnd
    {
        public UIResource resources = new UIResource();

        CmdUniversal Command { get { return GetCmd<CmdUniversal>(); } }

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            // Only windows with a defined ID ask the script. An AnimationBase result is used, a
            // null result means no animation at all, and any other value falls through to the base
            // animation.
            if (ID != WindowID.Undefined)
            {
                var retobj = this.CallLuaReturnObject("_PlayWindowAnimation", (int)anim, startPos);
                if (retobj is AnimationBase)
                    return retobj as AnimationBase;

                if (retobj == null)
                    return null;
            }

            return base.PlayAnimation(anim, startPos);
        }

        public override bool HideCurrentSceneLight()
        {
            return this.CallLuaReturnBoolean("HideCurrentSceneLight");
        }

        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            // If GetLabelResName returns a name, the label sits at the world position of the
            // GameObject stored under that key in resources.componentItems. When that lookup
            // fails, the result is Vector3.zero and _GetLabelWorldPosition is not asked.
            var result = this.CallLua("GetLabelResName", pos, index);
            if (result != null && result.Length > 0)
            {
                var objName = result[0] as string;
                if (null != objName)
                {
                    if (resources != null && resources.componentItems != null && resources.componentItems.Length > 0)
                    {
                        var objCompItem = resources.componentItems.FirstOrDefault((x) => x.key == objName);
                        if (objCompItem != null && objCompItem.value != null)
                        {
                            var go = objCompItem.value as GameObject;
                            if (go != null)
                                return go.transform.position;
                        }
                    }
                }
            }
            else
            {
                // When no name is returned, _GetLabelWorldPosition may supply the position
                // directly; a first value that is not a Vector3 becomes Vector3.zero.
                var ret = this.CallLua("_GetLabelWorldPosition", pos, index);
                if (ret != null && ret.Length > 0)
                {
                    var resultV3 = ret[0] is Vector3 ? (Vector3)ret[0] : Vector3.zero;
                    return resultV3;
                }

            }

            return Vector3.zero;
        }
    }
}
