/*
 * Displays one awakening joint and passes its awakening on to the joints and edges that follow it.
 * PreShow binds a pooled instance to a joint ID and a description pack, and its area links it to
 * other joints and edges through TryAddPostJoint and TryAddPostEdge. Show subscribes to
 * HeroAwakenMan.JointAwaken, and Hide clears the binding, links and effects so the object can be
 * reused. UpdateAwakenState keeps the higher of the current and requested states and switches the
 * state objects and effects to match.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroAwakenJoint : GUIView
    {
        public GameObject notAwaken;
        public GameObject awakable;
        public GameObject awaken;

        public GameObject awakableFX;
        public GameObject awakenFX;
        public GameObject pageAwakenFX;

        ConfHeroAwakenJoint jointConfig;
        /// <summary>
        /// Filled by the area during PreShow and emptied in Hide. In a ring this holds the edges on
        /// both sides of the joint.
        /// </summary>
        List<GUIHeroAwakenEdge> postEdges = new List<GUIHeroAwakenEdge>();
        /// <summary>
        /// The joints that list this one as a prerequisite. They are raised to Awakable when this
        /// joint awakens.
        /// </summary>
        List<GUIHeroAwakenJoint> postJoints = new List<GUIHeroAwakenJoint>();

        GUIJointDescPack effectDesc;

        // 当前状态
        HeroAwakenMan.JointAwakenState curState = HeroAwakenMan.JointAwakenState.NotAwakable;
        public HeroAwakenMan.JointAwakenState State
        {
            get
            {
                return curState;
            }
            set
            {
                // 可能状态有冲突 在刷新状态的时候判断
                curState = value;
            }
        }

        private GUIHeroAwakenJoint(){}

        /// <summary>
        /// Must run before Show and the other members, since almost all of them read jointConfig or
        /// effectDesc.
        /// </summary>
        public void PreShow(int jointID, GUIJointDescPack effectDesc)
        {
            jointConfig = Config.Get<ConfHeroAwakenJoint>(jointID);
            curState = HeroAwakenMan.JointAwakenState.NotAwakable;    //因为joint可以回收，所以显示时要初始化一下
            this.effectDesc = effectDesc;
            effectDesc.Text = jointConfig.enhance_attr.AttrSetDesc;
            // The state is taken from HeroAwakenMan after curState is reset, so a recycled joint
            // shows the new ID's real state.
            HeroAwakenMan.JointAwakenState state = Bean<HeroAwakenMan>.Instance.GetJointAwakenState(jointConfig.id);
            UpdateAwakenState(state);
        }

        public void UpdateAwakenState(HeroAwakenMan.JointAwakenState state)
        {
            if (pageAwakenFX == null || notAwaken == null || awakable == null || awaken == null || awakableFX == null || awakenFX == null)
            {
                LogMan.Error("joint script is not complete");
            }
            // Every refresh turns the page-awaken effect off. The state is then kept at the higher
            // integer value of the old and new states, so Awakable sent to an Awaken joint leaves
            // it Awaken. Only PreShow and Hide lower the state.
            pageAwakenFX.SetActive(false); 
            //四个节点的状态
            curState = (int)curState > (int)state ? curState : state;
            //加亮状态
            switch (curState)
            {
                case HeroAwakenMan.JointAwakenState.NotAwakable:
                    notAwaken.SetActive(true);
                    awakable.SetActive(false);
                    awaken.SetActive(false);
                    awakableFX.SetActive(false);
                    awakenFX.SetActive(false);
                    break;
                case HeroAwakenMan.JointAwakenState.Awakable:
                    notAwaken.SetActive(false);
                    awakable.SetActive(true);
                    awaken.SetActive(false);
                    awakableFX.SetActive(true);
                    awakenFX.SetActive(false);
                    break;
                // An awakened joint keeps the awakable effect on alongside the awaken effect.
                case HeroAwakenMan.JointAwakenState.Awaken:
                    notAwaken.SetActive(false);
                    awakable.SetActive(false);
                    awaken.SetActive(true);
                    awakableFX.SetActive(true);
                    awakenFX.SetActive(true);
                    break;
                default:
                    break;
            }
            // The description pack gets the resolved state, not the requested one.
            effectDesc.UpdateState(curState);

        }

        /// <summary>
        /// Asks HeroAwakenMan directly instead of reading curState, so it does not depend on the
        /// display being refreshed.
        /// </summary>
        public bool IsAwaken()
        {
            return Bean<HeroAwakenMan>.Instance.IsJointAwaken(jointConfig.id);
        }

        public string GetEffectDesc()
        {
            return jointConfig.enhance_attr.AttrSetDesc;
        }

        private bool HasEdge(GUIHeroAwakenEdge edge)
        {
            for (int i = 0; i < postEdges.Count; i++)
            {
                if (edge == postEdges[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for null or for a joint that is already linked, so repeated PreShow passes
        /// add no duplicates.
        /// </summary>
        public bool TryAddPostJoint(GUIHeroAwakenJoint joint)
        {
            if (joint == null)
            {
                return false;
            }
            if (!HasPostJoint(joint))
            {
                postJoints.Add(joint);
                return true;
            }
            return false;
        }

        private bool HasPostJoint(GUIHeroAwakenJoint joint)
        {
            for (int i = 0; i < postJoints.Count; i++)
            {
                if (joint == postJoints[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like TryAddPostJoint, this rejects null and duplicates. A shared edge therefore appears
        /// once per joint.
        /// </summary>
        public bool TryAddPostEdge(GUIHeroAwakenEdge edge)
        {
            if (edge != null && !HasEdge(edge))
            {
                postEdges.Add(edge);
                return true;
            }
            return false;
        }      

        public static GUIHeroAwakenJoint Create(int id, Transform parent)
        {
            return new GUIHeroAwakenJoint();
        }

        /// <summary>
        /// Returns null between Hide and the next PreShow.
        /// </summary>
        public ConfHeroAwakenJoint JointConfig
        {
            get
            {
                if (jointConfig != null)
                {
                    return jointConfig;
                }
                return null;
            }
        }

        /// <summary>
        /// Events for other joint IDs are ignored. Example: if A has post joint B, A's awakening
        /// raises B from NotAwakable to Awakable, but leaves B unchanged if B is already Awaken,
        /// then refreshes A's edges.
        /// </summary>
        void Awaken(int id)
        {
            if (jointConfig.id != id)
            {
                return;
            }

            //开始自己点亮会直接调这里，后续连接点亮时手动刷新
            curState = HeroAwakenMan.JointAwakenState.Awaken;
            UpdateAwakenState(HeroAwakenMan.JointAwakenState.Awaken);

            // 检查联系的joint 
            for (int i = 0; i < postJoints.Count; i++)
            {
                postJoints[i].UpdateAwakenState(HeroAwakenMan.JointAwakenState.Awakable);
            }

            for (int i = 0; i < postEdges.Count; i++)
            {
                postEdges[i].Refresh();
            }
        }

        // 寿命涉及到manager
        public void Show()
        {
            // Paired with the removal in Hide, so each show cycle adds this handler once.
            Bean<HeroAwakenMan>.Instance.JointAwaken += Awaken;
        }

        public void Hide()
        {
            // Clearing the binding and links lets the pool hand this object to another anchor and
            // joint ID without stale connections.
            jointConfig = null;
            effectDesc = null;
            postJoints.Clear();
            postEdges.Clear();

            awakableFX.SetActive(false);
            awakenFX.SetActive(false);
            pageAwakenFX.SetActive(false);
            curState = HeroAwakenMan.JointAwakenState.NotAwakable;

            Bean<HeroAwakenMan>.Instance.JointAwaken -= Awaken;
        }

        public void OnClick()
        {
            // The info window is positioned from this joint's rectangle in the UI root and
            // receives this joint's config.
            var attrs = new GUIAwakenJointInfo.Cmd(UIUtils.WidgetRectInUIRoot(this.gameObject));
            attrs.jointInfo = this.jointConfig;
            Bean<UIMan>.Instance.NavigateShow(attrs);
        }

        public void OnPageAwaken()
        {
            // The effect stays on until the next UpdateAwakenState or Hide turns it off.
            pageAwakenFX.SetActive(true);
        }
    }
}
