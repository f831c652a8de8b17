/*
 * Lists the player's gems so one can be picked for a given hero slot. The picked gem is passed
 * back to the caller through Finish. On each refresh it collects the gems the hero already wears
 * in other slots and builds one entry per non-exp gem. Entries that clash in gem or series with
 * those gems are disabled, and the list is sorted with enabled entries first. The toggle chooses
 * between only unequipped gems and all gems, and its state is kept in showIdleOnly between
 * showings. OnGemSelect checks the other slots once more before returning the gem.
 */
using CALTAVIA.Unity;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIGemList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Together with gemSlot, identifies the slot being filled. RefreshAllGems and
            /// OnGemSelect both read these.
            /// </summary>
            public int heroIndex;             //英雄在队伍中的位置
            public int gemSlot;               //宝石槽位置

            public Cmd() : base(CmdID.CmdGemList) { }
        }

        public UIList gemList;
        public UIToggle btnShowIdleOnly;
        public GameObject btnClose;
        public GameObject btnGotoGemLottery;//前往宝石转盘

        //表格元素
        CALTAVIA.Unity.ListProvider provider = new CALTAVIA.Unity.ListProvider();
        /// <summary>
        /// Gems on the target hero other than the one in the target slot. It is rebuilt on every
        /// refresh and used for enable flags, suit text and sorting.
        /// </summary>
        readonly List<DataItemGem> equiped = new List<DataItemGem>();
        //只显示未装备的
        bool showIdleOnly = true;

        protected override void OnInit()
        {
            base.OnInit();
            btnShowIdleOnly.OnClick(OnShowIdleOnlyClicked);
            btnClose.OnClick(OnCloseClicked);
            btnGotoGemLottery.OnClick(OnGotoGemLotteryClicked);
        }
        
        protected override void OnShow()
        {
            base.OnShow();

            // The toggle is restored from the field, so the last choice is kept when the window is
            // shown again.
            btnShowIdleOnly.value = showIdleOnly;
            gemList.ResetPosition();
            RefreshAllGems();

            // The tutorial hook runs after a 0.1 second wait instead of immediately.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelGemListShow");
            }, true);
        }
        
        void OnShowIdleOnlyClicked()
        {
            RefreshAllGems();
        }
        
        void OnGotoGemLotteryClicked()
        {
            JumpTool.JumpTo(ConfObtainWay.WayType.GEM_LOTTERY, 0, 0);
            // After jumping to the lottery, the resonance window is hidden and this list closes.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdGemResonance);
            Finish();
        }

        void OnCloseClicked()
        {
            Finish();
        }

        void RefreshAllGems()
        {
            Dictionary<long, DataItem>.Enumerator iter = Bean<ItemGemMan>.Instance.GetGemEnumerator();

            showIdleOnly = btnShowIdleOnly.value;

            Cmd cmd = GetCmd<Cmd>();
            // The gem now in the target slot is left out of equiped, because the choice would
            // replace it. For example, a hero with A in slot 0 and B in slot 1, opened for slot 1,
            // gives equiped = [A].
            DataItemGem putGem = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(cmd.heroIndex, cmd.gemSlot);
            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(cmd.heroIndex);
            // If there is no hero, the error is logged and the list keeps its previous data.
            if (hero == null)
            {
                LogMan.Crash("请联系程序，英雄都没有，装毛线宝石啊");
                return;
            }
            using (var datas = TempList<UIGemListItem.ItemData>.Alloc())
            {
                equiped.Clear();

                using (var list = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(cmd.heroIndex))
                {
                    for (int i = 0, _cnt = list.Count; i < _cnt; i++)
                    {
                        if (putGem != null && putGem.uuid == list[i])
                        {
                        }
                        else
                        {
                            DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(list[i]);
                            if (gem != null)
                                equiped.Add(gem);
                        }
                    }
                }

                while (iter.MoveNext())
                {
                    DataItemGem gem = (iter.Current.Value as DataItemGem);
                    if (gem == null || gem.IsExpProvider())
                    {
                        continue;
                    }

                    // With the filter off, gems equipped anywhere are listed too.
                    if (!showIdleOnly || !Bean<ItemGemMan>.Instance.IsGemEquiped(gem.uuid))
                    {
                        TempList<UIGemListItem.ItemData> y = datas;
                        UIGemListItem.ItemData m = new UIGemListItem.ItemData();
                        m.gem = gem;
                        m.onClick = OnGemSelect;
                        m.suitActived = GetGemActiveSuitOrRelationStr(gem, equiped, hero.cfgId);
                        // Disabled when any other equipped gem is the same gem or series. In the
                        // A/B example, a gem of A's series is disabled and one of B's stays
                        // enabled.
                        m.enable = !equiped.Exists((DataItemGem x) => ItemGemMan.isSameGemOrSameSeries(gem.id, x.id));
                        m.relationInfo = GetGemRelationInfoStr(gem, equiped, hero.cfgId);
                        y.Add(m);
                    }
                }

                //先排是否可选，相对的排 品质，强化等级
                //1次排序
                datas.Sort((UIGemListItem.ItemData left, UIGemListItem.ItemData right) => 
                {
                    if (!left.enable && right.enable)
                        return 1;
                    if (left.enable && !right.enable)
                        return -1;

                    // Only ties on enable reach SortGemEquipList, so all disabled entries end up
                    // after all enabled ones.
                    return SortMan.SortGemEquipList(left.gem, right.gem, equiped, hero.cfgId);
                });
                // ToList copies the pooled list before the using block returns it, so the provider
                // keeps its own data.
                provider.Set(datas.ToList(), null);
                gemList.SetData(provider);
            }
        }

        static string GetGemActiveSuitOrRelationStr(DataItemGem gem, List<DataItemGem> equipedList, int heroConfId)
        {
            // Only suited gems that would not be disabled get suit text.
            if(gem.GemConf.suit_id > 0 && !equipedList.Exists((DataItemGem x) => ItemGemMan.isSameGemOrSameSeries(gem.id, x.id)))
            {
            
                ConfItemGemSuit cgs = Config.Get<ConfItemGemSuit>(gem.GemConf.suit_id);
                if (cgs != null)
                {
                    // Counts equipped gems of the same suit plus the candidate itself. For
                    // example, two equipped gems of suit 7 give 3, and a count of 1 yields no
                    // text.
                    int totalCount = equipedList.Count((DataItemGem x) => x.GemConf.suit_id == gem.GemConf.suit_id) + 1;
                    if (totalCount > 1)
                        return Locale.L("ui.gem.equip.list.suit.actived", cgs.GetName(), totalCount, cgs.GetSuitCount());
                }
            }
            return string.Empty;
        }


        static string GetGemRelationInfoStr(DataItemGem gem, IList<DataItemGem> equipedList, int heroConfId)
        {
            // The relation name is looked up from the hero's config id and the gem's config id. An
            // empty name gives empty text.
            string name = ItemGemMan.GetGemRelationName(heroConfId, gem.GemConf.id);
            if (string.IsNullOrEmpty(name))
                return string.Empty;

            return Locale.L("gem.suit.actived.relation", name);
        }
        

        /// <summary>
        /// Checks every slot except the target. If another slot holds the same gem or series, an
        /// error is shown and the window stays open. A null gem, or a negative heroIndex, finishes
        /// with no check.
        /// </summary>
        void OnGemSelect(DataItemGem gem)
        {
            if (gem != null)
            {//选了新宝石后，不可以用相同类型宝石
                Cmd cmd = GetCmd<Cmd>();
                if (cmd != null && cmd.heroIndex >= 0)
                {
                    for (int i = 0; i < ItemGemMan.HeroMaxGemSlot; i++)
                    {
                        if (i != cmd.gemSlot)
                        {
                            DataItemGem putGem = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(cmd.heroIndex, i);
                            if (putGem != null && ItemGemMan.isSameGemOrSameSeries(putGem.id, gem.id))
                            {
                                UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.equip.same.id.gem.error"));
                                return;
                            }
                        }
                    }
                }
            }
            
            Finish(gem);
        }


        /// <summary>
        /// Returns the choose button of the first list position that resolves to a UIGemListItem,
        /// or null if none does.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstGemPutOnButton")
            {
                CALTAVIA.Unity.ListProvider provider = gemList.GetData() as CALTAVIA.Unity.ListProvider;
                if (provider != null)
                {
                    for (int i = 0, cnt = provider.Count; i < cnt; ++ i)
                    {
                        var item = gemList.ItemAt(i) as UIGemListItem;
                        if (item != null)
                        {
                            return item.btnChoose;
                        }
                    }
                            
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the first item the same way as GetButton and presses its choose button, which goes
        /// through the normal selection path.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstGemPutOnButton")
            {
                CALTAVIA.Unity.ListProvider provider = gemList.GetData() as CALTAVIA.Unity.ListProvider;
                if (provider != null)
                {
                    for (int i = 0, cnt = provider.Count; i < cnt; ++i)
                    {
                        var item = gemList.ItemAt(i) as UIGemListItem;
                        if (item != null)
                        {
                            item.OnChooseClicked();
                            break;
                        }
                    }
                }
            }
        }
    }
}
