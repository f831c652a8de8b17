/*
 * Shows the heroes that can be drawn in one lottery currency mode, grouped into tabs by the hero's
 * initial quality. Each time the window is shown, InitHeroDictionary reads the probability config
 * to find the bag ids for the command's mode. It then keeps the lottery entries in those bags that
 * are flagged for that mode, and groups their hero configs by InitQuality. Refresh builds the tabs
 * and the list from this shared state, and tab i always maps to the i-th highest quality. Clicking
 * a tab stores its index in the command and refreshes.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using CALTAVIA.Game;


namespace CALTAVIA.Game
{
    public class GUIHeroLotteryIllustrate : GUIWindow
    {
        /// <summary>
        /// Carries the currency mode and the selected tab. tabIndex starts at 0, which maps to the
        /// highest quality.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int tabIndex;
            public Cmd(CmdID cmdId , LotteryCurrencyMode mode)
                : base(cmdId)
            {
                tabIndex = 0;
                this.mode = mode;
            }

            public LotteryCurrencyMode mode;
        }

        /// <summary>
        /// A single provider is reused for every tab, and Set replaces its contents on each tab
        /// switch.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();
        /// <summary>
        /// Keyed by InitQuality. qualityList holds the same keys, each once, in ascending order
        /// after InitHeroDictionary sorts it.
        /// </summary>
        private readonly Dictionary<int, List<ConfHero>> heroDictionary = new Dictionary<int, List<ConfHero>>();
        private readonly List<int> qualityList = new List<int>();

        public UnityEngine.GameObject btnClose;
        public GUIHeroLotteryIllustrateTab[] btnTabs;
        public UnityEngine.GameObject[] toggleEffects;
        public UIList list;

        protected override void OnInit()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            btnClose.OnClick(OnClickClose);

            int count = btnTabs.Length;
            for (int i = 0; i < count; ++i)
            {
                // Each lambda captures its own copy of the index, so every tab reports its own
                // position rather than the loop's final value.
                int i1 = i;
                btnTabs[i].OnClick(() => OnClickTab(i1));
            }
        }

        private void OnClickTab(int index)
        {
            Command.tabIndex = index;
            OnRefresh();
        }

        private void OnClickClose()
        {
            Finish();
        }

        private void RefreshTab()
        {
            int count = btnTabs.Length;
            for (int i = 0; i < count; i++)
            {
                // Tabs beyond the number of qualities are hidden. For example, with sorted
                // qualities [2,3,4] and five tabs, tab 0 shows 4, tab 2 shows 2, and tabs 3 and 4
                // are hidden.
                if (i < qualityList.Count)
                {
                    btnTabs[i].SetActiveEx(true);
                    btnTabs[i].label.SetTextEx(QualityColorTool.GetQualityName(qualityList[qualityList.Count - i - 1]));
                    btnTabs[i].highlightLabel.SetTextEx(QualityColorTool.GetQualityName(qualityList[qualityList.Count - i - 1]));

                    var toggle = btnTabs[i].toggle;
                    if (toggle != null)
                        toggle.value = (i == Command.tabIndex);

                    if (toggleEffects != null && i < toggleEffects.Length && toggleEffects[i] != null)
                        toggleEffects[i].SetActiveEx(i == Command.tabIndex);
                }
                else
                {
                    btnTabs[i].SetActiveEx(false);
                }
            }
        }
        
        private void RefreshList()
        {
            // If the stored tab index is out of range for the current qualities, the list keeps
            // whatever data it already had.
            if (Command.tabIndex < qualityList.Count)
            {
                // Uses the same reversed index as RefreshTab, so the list always matches the
                // highlighted tab.
                ShowHeroList(qualityList[qualityList.Count - Command.tabIndex - 1]);
            }
        }
        private void InitHeroDictionary(LotteryCurrencyMode mode)
        {
            heroDictionary.Clear();
            qualityList.Clear();

            // Collects every bag id configured for this mode. A repeated id only adds a duplicate
            // entry, and Contains still matches it.
            using (TempList<int> poolList = TempList<int>.Alloc())
            {
                ObjectDictionary<int, ConfHeroLotteryProbability> cnflist = Config.ReadFullDict<ConfHeroLotteryProbability>();
                if (cnflist != null)
                {
                    foreach (ConfHeroLotteryProbability conf in cnflist.Values)
                    {
                        if (conf.lottery_type == mode)
                        {
                            poolList.Add(conf.lottery_bag_id);
                        }
                    }
                }

                ObjectDictionary<int, ConfHeroLottery> lotteryConfList = Config.ReadFullDict<ConfHeroLottery>();
                if (lotteryConfList != null)
                {
                    foreach (ConfHeroLottery loteryConf in lotteryConfList.Values)
                    {
                        if (loteryConf == null)
                            continue;

                        // An entry is kept only if its bag belongs to the mode and its show flag
                        // for that same mode is set. Any other mode value matches neither flag.
                        if (poolList.Contains(loteryConf.lottery_bag_id)
                            && ((loteryConf.show_in_cash_lottery && mode == LotteryCurrencyMode.CASH_LOTTERY)
                            || (loteryConf.show_in_money_lottery && mode == LotteryCurrencyMode.MONEY_LOTTERY)))
                        {
                            ConfHero conf = Config.Get<ConfHero>(loteryConf.hero_id, true);
                            // Heroes with no config are skipped, so they never create a quality
                            // tab.
                            if (conf != null)
                            {
                                if (heroDictionary.ContainsKey(conf.InitQuality))
                                {
                                    heroDictionary[conf.InitQuality].Add(conf);
                                }
                                else
                                {
                                    // A quality is appended only the first time it is seen, which
                                    // keeps qualityList free of duplicates.
                                    qualityList.Add(conf.InitQuality);
                                    var list = new List<ConfHero>();
                                    list.Add(conf);
                                    heroDictionary[conf.InitQuality] = list;
                                }
                            }
                        }
                    }
                }
            }

            // Sorts in ascending order. The reversed indexing in RefreshTab and RefreshList then
            // puts the highest quality on the first tab.
            qualityList.Sort();
        }

        private void ShowHeroList(int quality)
        {
            // If a quality has no entry, the list is not updated.
            if (heroDictionary.ContainsKey(quality))
            {
                List<ConfHero> heroes = heroDictionary[quality];
                if (heroes != null)
                {
                    provider.Set(heroes);
                    this.list.SetData(provider);
                }
            }
        }

        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Rebuilds the grouping on every show, so the tabs reflect the mode in the current
            // command.
            InitHeroDictionary(Command.mode);
        }

        protected override void OnRefresh()
        {
            RefreshTab();
            RefreshList();
        }
	}
}
