/*
 * Shows a hero's gem strengthen resonance. It adds up the levels of the gems equipped in each slot
 * of the troop named by the command, then looks up the resonance tier that troop has reached. From
 * that it fills in the current and next tier level targets, their attribute rows and a progress
 * bar. OnInit builds one list entry per gem slot once, and RefreshAll stamps the troop index onto
 * those same entries on each redraw. Redraws happen on show and on every gem put-on event, and the
 * window is subscribed to that event only between OnShow and OnHide.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIGemResonance : GUIWindow
    {
        /// <summary>
        /// Command that opens the window; troopIndex picks whose equipped gems and resonance tier
        /// are shown.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int troopIndex;

            public Cmd() : base(CmdID.CmdGemResonance)
            { }
        }

        public GameObject btnClose;

        public UIList gemList;

        public UILabel currLevelSum;
        public UILabel nextLevelSum;

        public UISlider progress;

        public UILabel currResonanceLevel;
        public UILabel nextResonanceLevel;

        public UILabel[] attrCurNames;
        public UILabel[] attrCurValues;
        public UILabel[] attrNextNames;
        public UILabel[] attrNextValues;

        public GameObject maxRoot;
        public GameObject notMaxRoot;
        public GameObject noResonance;

        /// <summary>
        /// Holds exactly HeroMaxGemSlot entries, built once in OnInit; RefreshAll reads it by slot
        /// index, so the two loops must agree on the count.
        /// </summary>
        private ListProvider itemDatas;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnCloseClicked);

            itemDatas = new ListProvider();
            var list = new List<UIGemResonanceItem.ListItemData>();

            // One entry per slot, numbered 0 to HeroMaxGemSlot - 1, so each list row maps to one
            // gem slot.
            for (int i = 0; i < ItemGemMan.HeroMaxGemSlot; i++)
            {
                list.Add(new UIGemResonanceItem.ListItemData()
                {
                    gemSlotIndex = i,
                });
            }
            itemDatas.Set(list);
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        private void RefreshAll()
        {
            var cmd = GetCmd<Cmd>();

            // Without a command nothing is updated and the window keeps whatever it last showed.
            if (cmd == null)
            {
                return;
            }

            int currLevelSumVal = 0;

            for (int i = 0; i < ItemGemMan.HeroMaxGemSlot; i++)
            {
                // Reuses the entries from OnInit; only their troop index changes between
                // refreshes.
                var data = itemDatas[i] as UIGemResonanceItem.ListItemData;
                data.troopIndex = cmd.troopIndex;

                var gem = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(cmd.troopIndex, i);

                // An empty slot adds nothing, so the sum counts equipped gems only.
                if (gem != null)
                {
                    currLevelSumVal += gem.Level;
                }
            }

            gemList.SetData(itemDatas, true);
            // A positive value is a tier index passed to GetConfGemStrengthenResonance; the else
            // branch handles values of zero or less as no tier reached.
            int index = Bean<ResonanceMan>.Instance.GetHeroGemStrengthenResonanceLevel(cmd.troopIndex);

            if (index > 0)
            {
                noResonance.SetActiveEx(false);
                var currConf = Bean<ResonanceMan>.Instance.GetConfGemStrengthenResonance(index);
                FillAttrLabels(attrCurNames, attrCurValues, currConf);

                currLevelSum.SetTextEx(string.Format("{0}{1}", StringConstants.Level, currLevelSumVal));

                currResonanceLevel.SetTextEx(Locale.L("ui.gem.resonance.level", currConf.resonance_lv));

                // Below the top tier, the next tier is index + 1 and its target and attributes are
                // shown.
                if (index < Bean<ResonanceMan>.Instance.MaxGemStrengthenResonance())
                {
                    //未满级
                    maxRoot.SetActiveEx(false);
                    notMaxRoot.SetActiveEx(true);

                    nextResonanceLevel.SetTextEx(Locale.L("ui.gem.resonance.level", index + 1));
                    var nextConf = Bean<ResonanceMan>.Instance.GetConfGemStrengthenResonance(index + 1);

                    nextLevelSum.SetTextEx(string.Format("{0}{1}", StringConstants.Level, nextConf.strengthen_lv));

                    FillAttrLabels(attrNextNames, attrNextValues, nextConf);

                    // Progress runs from the current tier's level requirement to the next one's.
                    // For example, with requirements 10 and 20 and a level sum of 15, the bar is
                    // (15 - 10) / (20 - 10) = 0.5.
                    progress.value = (float)(currLevelSumVal - currConf.strengthen_lv) / (float)(nextConf.strengthen_lv - currConf.strengthen_lv);
                }
                else
                {
                    //满级了
                    currLevelSum.SetTextEx(string.Format("{0}{1}", StringConstants.Level, currLevelSumVal));
                    nextResonanceLevel.SetTextEx(string.Empty);
                    // At the top tier there is no next target, so the bar is shown full.
                    progress.value = 1;
                    maxRoot.SetActiveEx(true);
                    notMaxRoot.SetActiveEx(false);
                    noResonance.SetActiveEx(false);

                    // Both next-tier arrays are indexed with attrNextNames.Length, so
                    // attrNextValues must be at least that long.
                    for (int i = 0; i < attrNextNames.Length; i++)
                    {
                        //隐藏下一等级属性加成
                        attrNextNames[i].SetActiveEx(false);
                        attrNextValues[i].SetActiveEx(false);
                    }
                }
            }
            else
            {
                maxRoot.SetActiveEx(false);
                notMaxRoot.SetActiveEx(true);

                // With no tier reached, the next tier shown is index + 1, which is tier 1 when
                // index is 0.
                nextResonanceLevel.SetTextEx(Locale.L("ui.gem.resonance.level", index + 1));
                var nextConf = Bean<ResonanceMan>.Instance.GetConfGemStrengthenResonance(index + 1);

                nextLevelSum.SetTextEx(string.Format("{0}{1}", StringConstants.Level, nextConf.strengthen_lv));

                currLevelSum.SetTextEx(string.Format("{0}{1}", StringConstants.Level, currLevelSumVal));

                currResonanceLevel.SetTextEx(Locale.L("ui.gem.resonance.level", 0));

                FillAttrLabels(attrNextNames, attrNextValues, nextConf);

                // With no tier yet, progress is measured from zero. For example, a level sum of 6
                // against a tier 1 requirement of 12 gives 0.5.
                progress.value = (float)currLevelSumVal / (float)(nextConf.strengthen_lv);

                // No tier is active here, so the current-tier attribute rows are hidden.
                for (int i = 0; i < attrNextNames.Length; i++)
                {
                    //隐藏当前等级属性加成
                    attrCurNames[i].SetActiveEx(false);
                    attrCurValues[i].SetActiveEx(false);
                }
            }
        }

        /// <summary>
        /// Row i shows attribute i of the config; rows beyond the config's attribute count are
        /// hidden. The values array must be at least as long as the names array.
        /// </summary>
        private void FillAttrLabels(UILabel[] names, UILabel[] values, ConfGemStrengthenResonance conf)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (i < conf.resonance_attrs.Length)
                {
                    names[i].SetActiveEx(true);
                    values[i].SetActiveEx(true);

                    names[i].SetTextEx(conf.resonance_attrs[i].AttrSetName);
                    values[i].SetTextEx(conf.resonance_attrs[i].AttrSetValue);
                }
                else
                {
                    names[i].SetActiveEx(false);
                    values[i].SetActiveEx(false);
                }
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            RefreshAll();

            // Subscribes after the first refresh, and OnHide removes the handler. This keeps a
            // hidden window from redrawing and stops repeated shows from adding the handler twice.
            Bean<ItemGemMan>.Instance.OnGemPutOn += OnGemPutOn;
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<ItemGemMan>.Instance.OnGemPutOn -= OnGemPutOn;
        }

        private void OnGemPutOn()
        {
            RefreshAll();
        }
    }
}
