/*
 * Shows the gems produced by a critical compose. On refresh it looks up each gem id in the command
 * and fills one icon per gem. When a gem's quality has a configured critical effect, it loads that
 * effect asynchronously and parents it under the matching icon. Loaded effect instances are
 * tracked by icon index so OnHide can destroy them, and the window finishes itself when the
 * command carries no gems.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIGemComposeCriticalResult : GUIWindow
    {
        public GameObject btnClose;
        public GUIGemCriticalIcon[] icons;
        public class Cmd : CmdBase
        {
            public List<long> gem_uuids;
            public Cmd(List<long> uuids) : base(CmdID.CmdGemComposeCriticalResult)
            {
                this.gem_uuids = uuids;
            }
        }

        /// <summary>
        /// Maps an icon index to the effect instance cloned for it; the async load callbacks fill
        /// it and OnHide empties it.
        /// </summary>
        private Dictionary<int, GameObject> gemEff = new Dictionary<int, GameObject>();

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnClickLockBack);

            foreach (GUIGemCriticalIcon icon in icons)
            {
                icon.OnInit();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.gem_uuids != null && cmd.gem_uuids.Count > 0)
            {
                // Only as many gems as there are icon slots are shown; for example, 5 ids with 4
                // icons shows the first 4 and ignores the fifth.
                int len = Mathf.Min(this.icons.Length, cmd.gem_uuids.Count);
                for (int i = 0; i < len; i++)
                {
                    DataItemGem data = Bean<ItemGemMan>.Instance.GetDataItemGem(cmd.gem_uuids[i]);
                    if (data != null)
                    {
                        var effectConf = Config.itemgemconst.GetComposeEffect(data.Qualification);
                        if (effectConf != null && !string.IsNullOrEmpty(effectConf.critical_gem_effect))
                        {
                            // Copies the loop index so that the load callback, which can run after
                            // the loop has ended, targets this gem's slot and not the last value
                            // of i.
                            int currentIndex = i;
                            //加载effect
                            Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(effectConf.critical_gem_effect, (UnityEngine.Object action) =>
                            {
                                GameObject eff = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(effectConf.critical_gem_effect);
                                if (eff)
                                {
                                    gemEff.Add(currentIndex, eff);
                                    GameObjectUtil.SetParent(eff, icons[currentIndex].icon.GetTransFormEx(), false);
                                }
                            }
                            );
                        }
                        // Icon data is set straight away and does not wait for the effect to
                        // finish loading.
                        this.icons[i].SetData(data);
                    }
                }
            }
            else
            {
                LogMan.Error("cmd 里的gem为空，或者cmd为空");
                // With nothing to display, the window closes itself with no result.
                this.Finish(null, false);
            }
        }
        protected override void OnHide()
        {
            base.OnHide();

            // Destroys each effect that still exists and then clears the map, so the next showing
            // starts without stale entries.
            if (gemEff != null && gemEff.Count > 0)
            {
                var e = gemEff.GetEnumerator();
                while (e.MoveNext())
                {
                    GameObject cur = e.Current.Value;
                    if (cur)
                    {
                        GameObjectUtil.Destroy(cur);
                    }
                }
                gemEff.Clear();
            }
        }
    }
}
