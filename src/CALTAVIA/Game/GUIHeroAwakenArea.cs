/*
 * Lays out one awakening area: a ring of joint anchors with edge objects between consecutive
 * joints, bound to the config chosen by areaID. PreShow matches the page's joints to this area's
 * anchors in anchor order and gives each its joint ID from the config. It then links joints to
 * their prerequisites, initializes edges from the edge pool, and attaches to each joint the edges
 * it touches. For a non-degenerate area it also creates the description pack once and refreshes
 * its awakened state. An area with exactly two anchors counts as degenerate: both joints share
 * edge 0 and no description pack is used.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroAwakenArea : GUIView
    {
        /// <summary>
        /// Anchor order matters. The i-th anchor takes areaConfig.jointIDs[i], and edge i is
        /// initialized between the i-th and next matched joint, wrapping at the end.
        /// </summary>
        public GameObject[] jointAnchors;
        public GameObject[] UIEdges;
        ConfHeroAwakenArea areaConfig;

        GUIAreaDescPack areaDescPack;

        /// <summary>
        /// This is only ever set to true in PreShow and reset in Hide, so each PreShow after a Hide
        /// decides it again.
        /// </summary>
        bool isDegeneratedArea = false;
        /// <summary>
        /// This is never reset, so the description pack is created once per area object and reused
        /// on later shows.
        /// </summary>
        bool isDescInitialized = false;

        private GUIHeroAwakenArea() { }

        public void PreShow(GameObjectPool edgePool, List<GUIHeroAwakenJoint> jointsOnCurPage, List<GUIJointDescPack> jointDescs, GUIAreaDescPack areaDescPack, int areaID)
        {
            if (jointAnchors.Length == 2)
            {
                isDegeneratedArea = true;
            }
            areaConfig = Config.Get<ConfHeroAwakenArea>(areaID);

            // 锚点上的joint和对应信息要统一处理，先申请，后arrays
            List<GUIHeroAwakenJoint> uiJointsOnElipse = new List<GUIHeroAwakenJoint>();
            int anchorCount = jointAnchors.Length;
            int jointCount = jointsOnCurPage.Count;
            for (int i = 0; i < anchorCount; i++)
            {
                for (int j = 0; j < jointCount; j++)
                {
                    // A joint belongs to an anchor when it is a direct child of it. The break
                    // takes the first such joint, so each anchor contributes at most one.
                    if (jointAnchors[i] == jointsOnCurPage[j].transform.parent.gameObject)
                    {
                        // jointDescs is indexed in parallel with jointsOnCurPage (j), while the
                        // config ID uses the anchor index (i). The config must hold at least as
                        // many IDs as there are anchors.
                        jointsOnCurPage[j].PreShow(areaConfig.jointIDs[i], jointDescs[j]);
                        uiJointsOnElipse.Add(jointsOnCurPage[j]);
                        break;
                    }
                }
            }

            // Joints are linked before edges because InitEdges and BuildJointEdgeConnection both
            // index into the matched joint list.
            BuildJointJointConnection(uiJointsOnElipse);

            InitEdges(uiJointsOnElipse, edgePool);
            
            BuildJointEdgeConnection(uiJointsOnElipse);
            
            if (!isDegeneratedArea)
            {
                if (!isDescInitialized)
                {
                    // 执行Instantiate，每个区域只执行一次
                    isDescInitialized = true;
                    // The field is replaced by a new instance under this area. The parameter of
                    // the same name only serves as the template.
                    this.areaDescPack = this.CacheTransform.CreateFromExample(areaDescPack);
                    // Because it runs only on first creation, the tip texts come from the config
                    // that was bound the first time.
                    InitTipStatus();
                }

                Awaken();
            }
        }

        void InitTipStatus()
        {
            // There are three cases. No bonus and no attributes logs a crash. A bonus gives a
            // one-line localized tip and requires zero attributes. No bonus gives one or two
            // attribute lines, and any other attribute count sets no text.
            if (areaConfig.area_bonus == null && areaConfig.enhance_attrs.Length == 0)
            {
                // 有个奇怪的机制，不能抛出异常，不管
                LogMan.Crash("heroAwaken的配置有问题，area没有奖励");
            }
            else if (areaConfig.area_bonus != null)
            {
                Global.Assert(areaConfig.enhance_attrs.Length == 0, "配置有问题，此时属性应为空");
                areaDescPack.SetStatus(GUIAreaDescPack.TipStatus.OneLine);
                areaDescPack.SetTexts(Locale.L(areaConfig.tipDesc), null, false);
            }
            else if (areaConfig.area_bonus == null)
            {
                if (areaConfig.enhance_attrs.Length == 2)
                {
                    areaDescPack.SetStatus(GUIAreaDescPack.TipStatus.TwoLines);
                    areaDescPack.SetTexts(areaConfig.enhance_attrs[0].AttrSetDesc, areaConfig.enhance_attrs[1].AttrSetDesc, true);
                }
                else if(areaConfig.enhance_attrs.Length == 1)
                {
                    areaDescPack.SetStatus(GUIAreaDescPack.TipStatus.OneLine);
                    areaDescPack.SetTexts(areaConfig.enhance_attrs[0].AttrSetDesc, null, true);
                }
            }
        }

        /// <summary>
        /// For each joint, every prerequisite ID found among this area's joints gets that joint
        /// added as a post joint. IDs not in this area are skipped. Example: if B lists A as a
        /// prerequisite, then A.postJoints gains B, so A's awakening later raises B to Awakable.
        /// </summary>
        void BuildJointJointConnection(List<GUIHeroAwakenJoint> joints)
        {
            // 给锚点上的GUIHeroAwakenJoint添加后续连接和坐标
            for (int i = 0; i < joints.Count; i++)
            {
                for (int j = 0; j < joints[i].JointConfig.preJointIDS.Length; j++)
                {
                    var linkJoint = GetGUIJoint(joints, joints[i].JointConfig.preJointIDS[j]);
                    if (linkJoint != null)
                    {
                        linkJoint.TryAddPostJoint(joints[i]);
                    }
                }
            }
        }

        /// <summary>
        /// A degenerate area gives both of its joints edge 0. Otherwise joint i gets edge i, to the
        /// next joint, and edge i-1, from the previous one.
        /// </summary>
        void BuildJointEdgeConnection(List<GUIHeroAwakenJoint> joints)
        {
            int jointsCount = joints.Count;
            if (isDegeneratedArea)
            {
                joints[0].TryAddPostEdge(UIEdges[0].GetComponent<GUIHeroAwakenEdge>());
                joints[1].TryAddPostEdge(UIEdges[0].GetComponent<GUIHeroAwakenEdge>());
            }
            else
            {
                for (int i = 0; i < jointsCount; i++)
                {
                    joints[i].TryAddPostEdge(UIEdges[i].GetComponent<GUIHeroAwakenEdge>());
                    // The + jointsCount keeps the index non-negative. With 4 joints, joint 0 gets
                    // edges 0 and 3.
                    joints[i].TryAddPostEdge(UIEdges[(i - 1 + jointsCount) % jointsCount].GetComponent<GUIHeroAwakenEdge>());
                }
            }
        }        

        GUIHeroAwakenJoint GetGUIJoint(List<GUIHeroAwakenJoint> joints, int id)
        {
            for (int i = 0; i < joints.Count; i++)
            {
                if (joints[i].JointConfig.id == id)
                {
                    return joints[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a GUIHeroAwakenEdge component to any edge slot that lacks one. Only uninitialized
        /// edges take a pooled object, parented under this area, and are initialized between joint
        /// i and joint (i + 1) mod count. The joint list must have at least as many entries as
        /// UIEdges.
        /// </summary>
        void InitEdges(List<GUIHeroAwakenJoint> joints, GameObjectPool edgePool)
        {
            int anchorCount = UIEdges.Length;
            for (int i = 0; i < anchorCount; i++)
            {
                var edge = UIEdges[i].GetComponent<GUIHeroAwakenEdge>();
                if (edge == null)
                {
                    edge = UIEdges[i].AddComponent<GUIHeroAwakenEdge>();
                }
                if (edge != null && !edge.IsInitialized)
                {
                    GameObject edgeObject = edgePool.Alloc();
                    CommonTools.SetParent(edgeObject.transform, transform);
                    edge.Init(joints[i], joints[(i + 1) % joints.Count], edgeObject);
                }
            }
        }

        /// <summary>
        /// This runs from PreShow and as the HeroAwakenMan.AreaAwaken handler. A degenerate area
        /// has no description pack, so nothing is updated.
        /// </summary>
        void Awaken()
        {
            if (isDegeneratedArea)
            {

            }
            else
            {
                if (Bean<HeroAwakenMan>.Instance.IsAreaAwaken(areaConfig.id))
                {
                    areaDescPack.UpdateState(true);
                }
                else
                {
                    areaDescPack.UpdateState(false);
                }
            }
        }

        /// <summary>
        /// Returns true only when every joint ID in the config is awakened, so an empty ID list
        /// gives true. It reads areaConfig, which is null after Hide.
        /// </summary>
        public bool IsAwaken()
        {
            int awakenJointCount = areaConfig.jointIDs.Length;
            for (int i = 0; i < awakenJointCount; i++)
            {
                if (!Bean<HeroAwakenMan>.Instance.IsJointAwaken(areaConfig.jointIDs[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public string GetEffectDesc()
        {
            return Locale.L(areaConfig.tipDesc);
        }

        /// <summary>
        /// Hide removes this handler. Calling Show twice without Hide would add Awaken to the event
        /// twice.
        /// </summary>
        public void Show()
        {
            Bean<HeroAwakenMan>.Instance.AreaAwaken += Awaken;
        }

        public void Hide()
        {
            for (int i = 0; i < UIEdges.Length; i++)
            {
                var edge = UIEdges[i].GetComponent<GUIHeroAwakenEdge>();
                if (edge != null)
                {
                    edge.Hide();
                }
            }          

            Bean<HeroAwakenMan>.Instance.AreaAwaken -= Awaken;
            // The config and the degenerate flag are cleared so the next PreShow reloads both. The
            // description pack and isDescInitialized are kept.
            areaConfig = null;
            isDegeneratedArea = false;
        }

        /// <summary>
        /// Forwards the page-awaken effect to the edge component on each edge slot.
        /// </summary>
        public void OnPageAwaken()
        {
            for (int i = 0; i < UIEdges.Length; i++)
            {
                var edge = UIEdges[i].GetComponent<GUIHeroAwakenEdge>();
                edge.OnPageAwaken();
            }            
        }    
    }
}
