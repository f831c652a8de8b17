/*
 * Builds and tears down one page of the hero awakening view. Show takes one pooled root for each
 * joint anchor and moves that root's joint child and description child under the matching anchors.
 * Each area then wires edges using the page's area IDs, and the areas and joints are shown. Hide
 * moves those children back under their roots, hides everything and clears the three lists, which
 * share one index per anchor. Init must run before Show, because PreShow reads the area IDs from
 * the config it stores.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System.Collections.Generic;
namespace CALTAVIA.Game
{
    public class GUIHeroAwakenPage : GUIView
    {
        /// <summary>
        /// The three lists are filled together in DecomposeJointExample, so index i refers to the
        /// same pooled root in each; ResetSpawnedJointsParent depends on this pairing.
        /// </summary>
        private List<GUIHeroAwakenJoint> joints = new List<GUIHeroAwakenJoint>();
        private List<GUIJointDescPack> jointDescPacks = new List<GUIJointDescPack>();
        private List<GameObject> spawnedRoots = new List<GameObject>();
        /// <summary>
        /// Starts true, so a Hide call before any Show returns at once; Show clears it.
        /// </summary>
        bool isHiddien = true;
        /// <summary>
        /// Show allocates one root per entry here and reads jointDescAnchors at the same index, so
        /// jointDescAnchors needs at least as many entries.
        /// </summary>
        public Transform[] jointAnchors;
        public Transform[] jointDescAnchors;
        /// <summary>
        /// Area i receives confPage.areaIDs[i] in PreShow, so the config needs at least
        /// areas.Length area IDs.
        /// </summary>
        public GUIHeroAwakenArea[] areas;

        private ConfHeroAwakenPage confPage;
        public void Init(int pageID)
        {
            // Kept for PreShow, which reads its areaIDs each time the page is shown.
            confPage = Config.Get<ConfHeroAwakenPage>(pageID, true);
        }

        /// <summary>
        /// Must run after the joints are collected: every area gets the full joint and description
        /// lists, then each joint's click is hooked up.
        /// </summary>
        void PreShow(CALTAVIA.Unity.GameObjectPool edgePool, GUIAreaDescPack areaDescPack)
        {
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i].PreShow(edgePool,joints,jointDescPacks, areaDescPack, confPage.areaIDs[i]);
            }

            for (int i = 0; i < joints.Count; i++)
            {
                // Each joint's game object routes clicks to that joint's own OnClick.
                joints[i].gameObject.OnClick(joints[i].OnClick);
            }
        }

        public void Show(CALTAVIA.Unity.GameObjectPool edgePool, CALTAVIA.Unity.GameObjectPool jointPool, GUIAreaDescPack areaDescPack)
        {
            isHiddien = false;
            gameObject.SetActiveEx(true);

            for (int i = 0; i < jointAnchors.Length; i++)
            {
                // Each anchor gets its own root from the pool; DecomposeJointExample then splits
                // it into a joint and a description.
                var root = jointPool.Alloc();
                DecomposeJointExample(root, i);
            }
            // Comes after the allocation loop because the areas receive the joint lists that only
            // that loop fills.
            PreShow(edgePool,areaDescPack);
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i].Show();
            }
            for (int i = 0; i < joints.Count; i++)
            {
                joints[i].Show();
            }
        }

        public void Hide()
        {
            // A second Hide without a Show in between does nothing.
            if (isHiddien) return;
            isHiddien = true;
            // Runs before the lists are cleared, since it needs the index pairing between joints,
            // descriptions and roots.
            ResetSpawnedJointsParent();
            gameObject.SetActiveEx(false);
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i].Hide();
            }
            for (int i = 0; i < joints.Count; i++)
            {
                joints[i].Hide();
            }
            joints.Clear();
            jointDescPacks.Clear();
            spawnedRoots.Clear();
        }

        /// <summary>
        /// Parents the root to the page and records it. It then moves the first GUIHeroAwakenJoint
        /// and the first GUIJointDescPack found among the root's children under the anchors at this
        /// index. A missing child is logged as an error.
        /// </summary>
        void DecomposeJointExample(GameObject spwanedRoot,int index)
        {
            CommonTools.SetParent(spwanedRoot.transform, transform);
            spawnedRoots.Add(spwanedRoot);

            var comp = spwanedRoot.GetComponentInChildren<GUIHeroAwakenJoint>();
            if (comp == null || comp.transform == null)
            {
                LogMan.Error("prototype has no such children, which may not be reseted.");
            }
            CommonTools.SetParent(comp.transform, jointAnchors[index]);
            joints.Add(comp);

            var jointDescComp = spwanedRoot.GetComponentInChildren<GUIJointDescPack>();
            if (jointDescComp == null || jointDescComp.transform == null)
            {
                LogMan.Error("prototype has no such children, which may not be reseted.");
            }
            CommonTools.SetParent(jointDescComp.transform, jointDescAnchors[index]);
            jointDescPacks.Add(jointDescComp);
        }

        /// <summary>
        /// Moves joint i and description i back under root i, so each pooled root holds its
        /// children again.
        /// </summary>
        void ResetSpawnedJointsParent()
        {
            for (int i = 0; i < joints.Count; i++)
            {
                CommonTools.SetParent(joints[i].transform, spawnedRoots[i].transform);
                CommonTools.SetParent(jointDescPacks[i].transform, spawnedRoots[i].transform);
            }
        }

        /// <summary>
        /// Scans in anchor order and returns the first joint in the Awakable state. Returns null
        /// when none is in that state, including when the page is hidden and the list is empty.
        /// </summary>
        public GUIHeroAwakenJoint GetFirstAwakableJoint()
        {
            for (int i = 0; i < joints.Count; i++)
            {
                if (joints[i].State == HeroAwakenMan.JointAwakenState.Awakable)
                {
                    return joints[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards the page-awaken event to every area first, then to every joint.
        /// </summary>
        public void PageAwaken()
        {
            for (int i = 0; i < areas.Length; i++)
            {
                areas[i].OnPageAwaken();
            }
            for (int i = 0; i < joints.Count; i++)
            {
                joints[i].OnPageAwaken();
            }
        }
    }
}
