/*
 * Shows the resonance bonuses of one hero position across four tabs: equipment strengthen,
 * equipment refine, treasure strengthen and treasure refine. Cmd carries the position index and
 * the current page. Each Show method first checks that the position can open resonance and records
 * the page in Cmd. It then syncs the tabs, fills the per-slot items, and writes the current and
 * next resonance level texts. ShowAttrs then fills both attribute columns. Levels and requirements
 * come from ResonanceMan, and slot data from EquipmentMan or TreasureMan. OnRefresh opens the
 * equipment strengthen page when it can, else the treasure strengthen page.
 */
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIResonance : GUIWindow
    {
        /// <summary>
        /// Tab toggles, indexed in the same order as Page and pageModuleNames.
        /// </summary>
        public UIToggle[]       tabs;
        public UILabel          title_name;

        /// <summary>
        /// Slot items for the equipment pages; SetItemsActive shows these or the treasure items,
        /// never both.
        /// </summary>
        public GUIEquipmentResonanceSuitItem[] equips;
        public GUIEquipmentResonanceSuitItem[] treasures;

        public GameObject now_desc;
        public GameObject new_desc;

        public UILabel now_level;
        public UILabel new_level;

        public UILabel now_level_desc;
        public UILabel new_level_desc;

        public UILabel[] attr_now_names;
        public UILabel[] attr_new_names;

        public UILabel[] attr_now_values;
        public UILabel[] attr_new_values;

        public UILabel attr_title;

        public Collider close_btn;
        public UILabel quickJumpBtn;

        /// <summary>
        /// Module names indexed by tab position, one per tab, so tab i maps to both page i and the
        /// module passed with its click.
        /// </summary>
        private ModuleName[] pageModuleNames = new ModuleName[]{ModuleName.MODULE_EQUIP_STRENGTHEN,ModuleName.MODULE_EQUIP_REFINE,ModuleName.MODULE_TREASURE_STRENGTHEN,ModuleName.MODULE_TREASURE_REFINE};
        /// <summary>
        /// Values double as tab indices: ResetTabs casts curPage to int to pick the toggle, and
        /// InitEventHandler casts the tab index back to Page.
        /// </summary>
        public enum Page
        {
            EquipStrengthen = 0,
            EquipRefine,
            TreasureStrengthen,
            TreasureRefine
        }

        /// <summary>
        /// indexPos selects the hero position whose items are shown; curPage is written by each
        /// Show method once its checks pass and read by ResetTabs.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int indexPos;
            public Page curPage;
            public Cmd()
                : base(CmdID.CmdResonance)
            {
            }
        }

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        private void InitView()
        {
            
        }

        private void InitEventHandler()
        {
            MessengerOperator(true);
            // The index is copied into a local Page each iteration so every click lambda captures
            // its own value rather than the shared loop variable.
            for (int i = 0; i < tabs.Length; i++)
            {
                Page page = (Page)i;
                UIEventUtils.OnAccessLimitedClick(tabs[i],pageModuleNames[i], () => OnChangePage(page));
            }
            for (int i = 0; i < equips.Length; i++)
            {
                equips[i].Init();
            }

            for (int i = 0; i < treasures.Length; i++)
            {
                treasures[i].Init();
            }

            UIEventUtils.OnClick(close_btn, OnCloseWindow);
        }

        private void OnChangePage(Page page)
        {
            switch(page)
            {
                case Page.EquipStrengthen: ShowEquipStrengthen();break;
                case Page.EquipRefine: ShowEquipRefine(); break;
                case Page.TreasureStrengthen: ShowTreasureStrengthen(); break;
                case Page.TreasureRefine: ShowTreasureRefine(); break;
            }
        }

        private void OnCloseWindow()
        {
			Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdResonance,null);
        }


        private void MessengerOperator(bool addOrRemove)
        {
        }

        protected override void OnBeforeDestroy()
		{
            MessengerOperator (false);
		}


        /// <summary>
        /// Looks up the item in slot 0 of the position, from EquipmentMan for the two equipment
        /// pages and from TreasureMan for the treasure pages.
        /// </summary>
        private long GetNeededUUid(Cmd cmd)
        {
            if (cmd.curPage == Page.EquipRefine || cmd.curPage == Page.EquipStrengthen)
            {
                int index = Bean<EquipmentMan>.Instance.GetPosIndex(cmd.indexPos, 0);
                return Bean<EquipmentMan>.Instance.GetEquipmentOfPos(index);
            }
            else
            {
                int index = Bean<TreasureMan>.Instance.GetPosIndex(cmd.indexPos, 0);
                return Bean<TreasureMan>.Instance.GetTreasureOfPos(index);
            }
        }

        //刷新
        protected override void OnRefresh()
        {
            // When neither equipment nor treasure resonance can open for the position, nothing is
            // redrawn.
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            if (Bean<EquipmentMan>.Instance.CanEquipmentResonanceOpen(cmd.indexPos))
                ShowEquipStrengthen();
            else if (Bean<TreasureMan>.Instance.CanTreasureResonanceOpen(cmd.indexPos))
                ShowTreasureStrengthen();
        }

        private void ShowEquipStrengthen()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            // On failure, ResetTabs re-selects the tab of the unchanged curPage, so the tab just
            // clicked is switched back off.
            if (!Bean<EquipmentMan>.Instance.CanEquipmentResonanceOpen(cmd.indexPos))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.resonance.not.enough.equipment"));
                ResetTabs();
                return;
            }

            // curPage must be set before ResetTabs so the toggle for this page ends up selected.
            cmd.curPage = Page.EquipStrengthen;
            ResetTabs();
            SetItemsActive(true);
            title_name.SetTextEx(Locale.L("ui.resonance.title.equipment.strengthen.name"));

            //获得当前装备强化共鸣阶级
            int curLv = Bean<ResonanceMan>.Instance.GetEquipStrengthenResonanceLevel(cmd.indexPos);
            //当前敞门共鸣要求强化等级
            int nowLevel = Bean<ResonanceMan>.Instance.GetEquipStrengthenReqLevel(curLv);
            //下一级敞门共鸣要求强化等级
            int nextLevel = Bean<ResonanceMan>.Instance.GetEquipStrengthenReqLevel(curLv + 1);

            // Walks the configured number of equipment slots for the position; slots beyond the
            // equips array are looked up but not shown.
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; i++)
            {
                int index = Bean<EquipmentMan>.Instance.GetPosIndex(cmd.indexPos, i);
                if(i < equips.Length)
                {
                    GUIEquipmentResonanceSuitItem item = equips[i];
                    DataItemEquipment data = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(index);
                    // When the next level's requirement is 0, the first slot with a nonzero
                    // strengthen level supplies the value. For example, a 0 requirement with slot
                    // 0 at level 15 shows 15 as the next requirement.
                    if (nextLevel == 0)
                        nextLevel = data.StrengthenLevel;
                    // Each item gets its own strengthen level and the target resonance level curLv
                    // + 1.
                    item.RefreshWithEquipStrengthenResonanceLv(data, data.StrengthenLevel, curLv + 1);
                }
            }

            // The same format key is used for both labels, showing the current level and the one
            // above it.
            now_level.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.level"), curLv));
            new_level.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.level"), curLv + 1));
            now_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.strengthen.level.desc"), nowLevel));
            new_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.strengthen.level.desc"), nextLevel));

            //属性
            var conf = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithResonanceLv(curLv);
            var nextConf = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithResonanceLv(curLv + 1);
            
            // Current attributes come from curLv's config and next ones from curLv + 1. A missing
            // next config passes null so that column hides. ShowAttrs runs after the level
            // descriptions because a null side overwrites its description.
            if (conf != null)
            {
                if(nextConf != null)
                {
                    ShowAttrs(conf.resonance_attrs, nextConf.resonance_attrs);
                }
                else
                {
                    ShowAttrs(conf.resonance_attrs,null);
                }
            }
            else
            {
                ShowAttrs(null, nextConf.resonance_attrs);
            }
        }

        private void ShowEquipRefine()
        {
            var cmd = GetCmd<Cmd>();
			if (cmd == null)
				return;

            if (!Bean<EquipmentMan>.Instance.CanEquipmentResonanceOpen(cmd.indexPos))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.resonance.not.enough.equipment"));
                ResetTabs();
                return;
            }

			cmd.curPage = Page.EquipRefine;
			ResetTabs();
			SetItemsActive(true);
            title_name.SetTextEx(Locale.L("ui.resonance.title.equipment.refine.name"));

            //获得当前装备精炼共鸣阶级
            int curLv = Bean<ResonanceMan>.Instance.GetEquipRefineResonanceLevel(cmd.indexPos);
            //当前敞门共鸣要求精炼等级
            int nowLevel = Bean<ResonanceMan>.Instance.GetEquipRefineReqLevel(curLv);
            //下一级敞门共鸣要求精炼等级
            int nextLevel = Bean<ResonanceMan>.Instance.GetEquipRefineReqLevel(curLv + 1);

            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; i++)
            {
                int index = Bean<EquipmentMan>.Instance.GetPosIndex(cmd.indexPos, i);
                if (i < equips.Length)
                {
                    GUIEquipmentResonanceSuitItem item = equips[i];
                    DataItemEquipment data = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(index);
                    // Same zero-requirement fallback as the strengthen page, using refine levels
                    // instead.
                    if (nextLevel == 0)
                        nextLevel = data.RefineLevel;
                    // Each item gets its own refine level and the target resonance level curLv +
                    // 1.
                    item.RefreshWithEquipRefineResonanceLv(data, data.RefineLevel, curLv + 1);
                }
            }

            now_level.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.level"), curLv));
            new_level.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.level"), curLv + 1));
            now_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.refine.level.desc"), nowLevel));
            new_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.equipment.refine.level.desc"), nextLevel));

            //属性
            var conf = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithRefineResonanceLv(curLv);
            var nextConf = Bean<EquipmentMan>.Instance.GetEquipmentResonanceConfWithRefineResonanceLv(curLv + 1);

            if (conf != null)
            {
                if (nextConf != null)
                {
                    ShowAttrs(conf.resonance_attrs, nextConf.resonance_attrs);
                }
                else
                {
                    ShowAttrs(conf.resonance_attrs, null);
                }
            }
            else
            {
                ShowAttrs(null, nextConf.resonance_attrs);
            }
        }

        private void ShowTreasureStrengthen()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            if (!Bean<TreasureMan>.Instance.CanTreasureResonanceOpen(cmd.indexPos))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.resonance.not.enough.treasure"));
                ResetTabs();
                return;
            }

            cmd.curPage = Page.TreasureStrengthen;
            ResetTabs();
            // Passing false shows the treasure items and hides the equipment items.
            SetItemsActive(false);
            title_name.SetTextEx(Locale.L("ui.resonance.title.treasure.strengthen.name"));

            //获得当前激活的共鸣阶级
            int curLv = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceLevel(cmd.indexPos);
            //当前敞门共鸣要求强化等级
            int nowLevel = Bean<ResonanceMan>.Instance.GetTreasureStrengthenReqLevel(curLv);
            //下一级敞门共鸣要求强化等级
            int nextLevel = Bean<ResonanceMan>.Instance.GetTreasureStrengthenReqLevel(curLv + 1);

            // Treasure pages fill exactly two slots, skipping any index beyond the treasures
            // array.
            for (int i = 0; i < 2; i++)
            {
                int index = Bean<TreasureMan>.Instance.GetPosIndex(cmd.indexPos, i);
                if (i < treasures.Length)
                {
                    GUIEquipmentResonanceSuitItem item = treasures[i];
                    DataItemTreasure data = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(index);
                    if (nextLevel == 0)
                        nextLevel = data.StrengthenLevel;
                    // Unlike the equipment pages, each treasure item gets nextLevel, the
                    // requirement after the fallback, as its third argument.
                    item.RefreshWithTreasureStrengthenResonanceLv(data, data.StrengthenLevel,nextLevel);
                }
            }

            now_level.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.level"), curLv));
            new_level.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.level"), curLv + 1));
            now_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.strengthen.level.desc"), nowLevel));
            new_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.strengthen.level.desc"), nextLevel));

            //属性
            var conf = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceConfWithResonanceLv(curLv);
            var nextConf = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceConfWithResonanceLv(curLv + 1);

            if (conf != null)
            {
                if (nextConf != null)
                {
                    ShowAttrs(conf.attrs, nextConf.attrs);
                }
                else
                {
                    ShowAttrs(conf.attrs, null);
                }
            }
            else
            {
                ShowAttrs(null, nextConf.attrs);
            }
        }

        private void ShowTreasureRefine()
        {
            var cmd = GetCmd<Cmd>();
			if (cmd == null)
				return;

            if (!Bean<TreasureMan>.Instance.CanTreasureResonanceOpen(cmd.indexPos))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.resonance.not.enough.treasure"));
                ResetTabs();
                return;
            }

			cmd.curPage = Page.TreasureRefine;
			ResetTabs();
			SetItemsActive(false);
            title_name.SetTextEx(Locale.L("ui.resonance.title.treasure.refine.name"));

            //获得当前激活的共鸣阶级
            int curLv = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceLevel(cmd.indexPos);
            //当前敞门共鸣要求精炼等级
            int nowLevel = Bean<ResonanceMan>.Instance.GetTreasureRefineReqLevel(curLv);
            //下一级敞门共鸣要求精炼等级
            int nextLevel = Bean<ResonanceMan>.Instance.GetTreasureRefineReqLevel(curLv + 1);

            for (int i = 0; i < 2; i++)
            {
                int index = Bean<TreasureMan>.Instance.GetPosIndex(cmd.indexPos, i);
                if (i < treasures.Length)
                {
                    GUIEquipmentResonanceSuitItem item = treasures[i];
                    DataItemTreasure data = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(index);
                    if (nextLevel == 0)
                        nextLevel = data.RefineLevel;
                    // Same as the treasure strengthen page: each item gets its refine level and
                    // nextLevel.
                    item.RefreshWithTreasureRefineResonanceLv(data, data.RefineLevel, nextLevel);
                }
            }

            now_level.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.level"), curLv));
            new_level.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.level"), curLv + 1));
            now_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.refine.level.desc"), nowLevel));
            new_level_desc.SetTextEx(string.Format(Locale.L("ui.resonance.treasure.refine.level.desc"), nextLevel));

            //属性
            var conf = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceConfWithResonanceLv(curLv);
            var nextConf = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceConfWithResonanceLv(curLv + 1);

            if (conf != null)
            {
                if (nextConf != null)
                {
                    ShowAttrs(conf.attrs, nextConf.attrs);
                }
                else
                {
                    ShowAttrs(conf.attrs, null);
                }
            }
            else
            {
                ShowAttrs(null, nextConf.attrs);
            }
        }

        /// <summary>
        /// Clears every toggle, then selects the one at curPage's index; without a Cmd, the toggles
        /// are left unchanged.
        /// </summary>
        private void ResetTabs()
        {
            var cmd = GetCmd<Cmd>();
            if(cmd != null)
            {
                for(int i=0;i<tabs.Length;i++)
                {
                    tabs[i].value = false;
                }
                tabs[(int)cmd.curPage].value = true;
            }
        }

        /// <summary>
        /// true shows the equipment items and hides the treasure items; false does the opposite.
        /// </summary>
        private void SetItemsActive(bool isEquip)
        {
            for (int i = 0; i < equips.Length; i++)
                equips[i].SetActiveEx(isEquip);

            for (int i = 0; i < treasures.Length; i++)
                treasures[i].SetActiveEx(!isEquip);
        }

        /// <summary>
        /// Fills the current and next attribute columns from two config arrays. A null array hides
        /// that column and replaces its level description with a locale text, overwriting what the
        /// Show method wrote there.
        /// </summary>
        private void ShowAttrs(ConfCommonAttrSetPack[] now,ConfCommonAttrSetPack[] next)
        {
            if (now != null)
            {
                SetNowAttrsActive(true);
                // When the entries fit, each is shown and the leftover labels are hidden; for
                // example, 2 entries with 4 labels show labels 0 and 1 and hide 2 and 3.
                if (now.Length <= attr_new_names.Length)
                {
                    for (int i = 0; i < now.Length; i++)
                    {
                        attr_now_names[i].SetActiveEx(true);
                        attr_now_names[i].SetTextEx(now[i].AttrSetName);
                        attr_now_values[i].SetActiveEx(true);
                        attr_now_values[i].SetTextEx(now[i].AttrSetValue);
                    }

                    for (int i = now.Length;i< attr_now_names.Length;i++)
                    {
                        attr_now_names[i].SetActiveEx(false);
                        attr_now_values[i].SetActiveEx(false);
                    }
                }
                else
                {
                    //超出部分
                    for (int i = 0; i < now.Length && i < attr_now_names.Length && i < attr_now_values.Length; i++)
                    {
                        // With more entries than labels, the loop stops at the shorter of the
                        // entry and label arrays, so extra entries are dropped and a warning is
                        // logged.
                        attr_now_names[i].SetActiveEx(true);
                        attr_now_names[i].SetTextEx(now[i].AttrSetName);
                        attr_now_values[i].SetActiveEx(true);
                        attr_now_values[i].SetTextEx(now[i].AttrSetValue);
                    }
                    LogMan.Warning("@策划，此处配置的共鸣属性多余UI的个数");
                }
            }
            else
            {
                // With no current config, the whole current column is hidden and its description
                // is swapped for its locale text.
                SetNowAttrsActive(false);
                now_level_desc.SetTextEx(Locale.L("ui.resonance.develpo.desc"));
            }

            if (next != null)
            {
                SetNextAttrsActive(true);
                // Same fitting rule as the current column: entries shown, leftover labels hidden.
                if (next.Length <= attr_new_names.Length)
                {
                    for (int i = 0; i < next.Length; i++)
                    {
                        attr_new_names[i].SetActiveEx(true);
                        attr_new_names[i].SetTextEx(next[i].AttrSetName);
                        attr_new_values[i].SetActiveEx(true);
                        attr_new_values[i].SetTextEx(next[i].AttrSetValue);
                    }

                    for (int i = next.Length; i < attr_new_names.Length; i++)
                    {
                        attr_new_names[i].SetActiveEx(false);
                        attr_new_values[i].SetActiveEx(false);
                    }
                }
                else
                {
                    // As for the current column, entries beyond the labels are dropped and a
                    // warning is logged.
                    for (int i = 0; i < next.Length && i < attr_new_names.Length && i < attr_new_values.Length; i++)
                    {
                        attr_new_names[i].SetActiveEx(true);
                        attr_new_names[i].SetTextEx(next[i].AttrSetName);
                        attr_new_values[i].SetActiveEx(true);
                        attr_new_values[i].SetTextEx(next[i].AttrSetValue);
                    }
                    LogMan.Warning("@策划，此处配置的共鸣属性多余UI的个数");
                }
            }
            else
            {
                // With no next config, the next column is hidden and its description is swapped
                // for its own locale text.
                SetNextAttrsActive(false);
                new_level_desc.SetTextEx(Locale.L("ui.resonance.develpo.top.desc"));
            }
            
        }

        /// <summary>
        /// Toggles the current column's header, every name and value label, and the level label
        /// together.
        /// </summary>
        private void SetNowAttrsActive(bool show)
        {
            now_desc.SetActiveEx(show);
            for (int i = 0; i < attr_now_names.Length; i++)
            {
                attr_now_names[i].SetActiveEx(show);
                attr_now_values[i].SetActiveEx(show);
            }
            now_level.SetActiveEx(show);
        }

        /// <summary>
        /// Same as SetNowAttrsActive for the next column's header, labels and level label.
        /// </summary>
        private void SetNextAttrsActive(bool show)
        {
            new_desc.SetActiveEx(show);
            for (int i = 0; i < attr_now_names.Length; i++)
            {
                attr_new_names[i].SetActiveEx(show);
                attr_new_values[i].SetActiveEx(show);
            }
            new_level.SetActiveEx(show);
        }
    }
}
