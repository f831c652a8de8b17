/*
 * Attaches asynchronously loaded animated titles to their UI roots and discards loads that have
 * gone stale. A dictionary keyed by the caller's id holds the latest pending root and bundle name.
 * Each request overwrites that entry and starts a clone, and the load callback keeps the clone
 * only if the entry still exists with the same bundle name. Clearing an entry, or asking for a
 * different bundle before the load finishes, therefore causes the loaded object to be destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{

    public class UITitleMan : Bean<UITitleMan>
    {
        /// <summary>
        /// A pending request: where the title should go and which bundle was asked for.
        /// </summary>
        public class WaitAnimTitle
        {
            public GameObject Root;
            public string BundleName;
        }

        private Dictionary<int, WaitAnimTitle> waitAnimTitles = new Dictionary<int, WaitAnimTitle>();

        public override void OnInit()
        {
            base.OnInit();

            // Dropping all pending entries here makes any loads still in flight destroy their
            // results when they arrive.
            waitAnimTitles.Clear();
        }

        public void ClearWaitAnimTitles()
        {
            waitAnimTitles.Clear();
        }

        public void ClearWaitAnimTitle(int key)
        {
            if (waitAnimTitles.ContainsKey(key)) waitAnimTitles.Remove(key);
        }

        public void TryShowAnimTitle(int key, GameObject root, string bundleName, bool fromMainTown = false)
        {
            if (root == null) return;

            // Asking again for the same key updates the existing entry in place, so the newest
            // root and bundle win.
            if (waitAnimTitles.ContainsKey(key))
            {
                waitAnimTitles[key].Root = root;
                waitAnimTitles[key].BundleName = bundleName;
            }
            else
            {
                waitAnimTitles.Add(key, new WaitAnimTitle { Root = root, BundleName = bundleName });
            }

            var idKey = key;
            var bundle = bundleName;
            var needSetSceneLayer = fromMainTown;
            ResourceManAsync.Instance.CloneWithReference(bundle, (go) =>
            {
                // Example: requests for key 7 with bundle A and then bundle B leave the entry at
                // B. When A's load arrives it fails the name check and is destroyed, while B's
                // load is attached. With two requests for the same bundle, the first arrival is
                // attached and the second is destroyed, because the entry is removed on success.
                if (waitAnimTitles.ContainsKey(idKey) && waitAnimTitles[idKey].BundleName == bundle)
                {
                    if (go != null)
                    {
                        // When fromMainTown is set, the clone is moved to the scene layer before
                        // it is parented.
                        if (needSetSceneLayer) GameObjectUtil.ChangeLayer(go, LayerConstants.SceneLayer);
                        GameObjectUtil.SetParent(go, waitAnimTitles[idKey].Root.transform, false);

                        waitAnimTitles.Remove(idKey);
                    }
                    else
                    {
                        Object.Destroy(go);
                    }
                }
                else
                {
                    Object.Destroy(go);
                }
            });
        }

        /// <summary>
        /// Uses the same pending-entry and stale-load handling as TryShowAnimTitle, plus extra
        /// setup of particles and widget depths.
        /// </summary>
        public void TryShowAnimTitleIn3D(int key, GameObject root, string bundleName, bool fromMainTown = false)
        {
            if (root == null) return;

            if (waitAnimTitles.ContainsKey(key))
            {
                waitAnimTitles[key].Root = root;
                waitAnimTitles[key].BundleName = bundleName;
            }
            else
            {
                waitAnimTitles.Add(key, new WaitAnimTitle { Root = root, BundleName = bundleName });
            }

            var idKey = key;
            var bundle = bundleName;
            var needSetSceneLayer = fromMainTown;
            ResourceManAsync.Instance.CloneWithReference(bundle, (go) =>
            {
                if (waitAnimTitles.ContainsKey(idKey) && waitAnimTitles[idKey].BundleName == bundle)
                {
                    if (go != null)
                    {
                        Singleton<PerformanceSettingMan>.Instance.SetUIParticleSystemEnable(go);
                        if (needSetSceneLayer) GameObjectUtil.ChangeLayer(go, LayerConstants.SceneLayer);
                        GameObjectUtil.SetParent(go, waitAnimTitles[idKey].Root.transform, false);

                        waitAnimTitles.Remove(idKey);

                        // tricky: 如果返回的资源是粒子，尝试放大
                        ParticleSystem[] allP = go.GetComponentsInChildren<ParticleSystem>();
                        if (allP != null)
                        {
                            for (int i = 0; i < allP.Length; ++i)
                            {
                                var ps = allP[i];
                                // Particle start size is multiplied by 5, so 0.2 becomes 1.0. Each
                                // particle object is shown only if particles are enabled in the
                                // performance settings.
                                ps.startSize = ps.startSize * 5;
                                ps.gameObject.SetActiveEx(Singleton<PerformanceSettingMan>.Instance.ParticleEnable);
                            }
                        }

                        // hack: 避免标题会被货币等Panel遮挡
                        UIWidget[] uiWidgets = go.GetComponentsInChildren<UIWidget>(true);
                        for (int i = 0; i < uiWidgets.Length; i ++)
                        {
                            if (uiWidgets[i] is UILabel)
                            {
                                // Labels get depth 0 and the main-town label material, while other
                                // widgets get depth 1. Inactive widgets are included, because the
                                // search is told to include them.
                                uiWidgets[i].depth = 0;
                                uiWidgets[i].material = GUIMainTownDynamicInfo.labelMaterial;
                            }
                            else
                            {
                                uiWidgets[i].depth = 1; // 设为1避免与label打架
                            }
                        }
                    }
                    else
                    {
                        Object.Destroy(go);
                    }
                }
                else
                {
                    Object.Destroy(go);
                }
            });
        }
    }
}
