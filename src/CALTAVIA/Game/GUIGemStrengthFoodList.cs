/*
 * Window for picking gems to feed into a target gem's strengthening. On show it lists every gem
 * that is neither equipped nor the target, and marks those whose uuid is in the command's selected
 * list. It also shows recommended food configs, the exp still needed and the exp the picks
 * provide. Each pick runs through OnItemSelected, which can revert it against the max-level and
 * pick-count limits; Confirm closes the window and hands the chosen gems to the open
 * GUIGemStrength window.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIGemStrengthFoodList : GUIWindow
    {
        /// <summary>
        /// Opening command: target is the gem being strengthened, and selected holds the uuids of
        /// gems already picked and may be null.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataItemGem target;
            public List<long> selected;
            public Cmd() : base(CmdID.CmdGemFoodList)
            {
            }
        }
        public UILabel expNeed;
        public UILabel chooseExp;
        public GameObject btnConfirm;
        public GameObject btnClose;
        public UIScrollView scroll;
        public VerticalLayout layout;
        public GridLayout foodList;
        public GridLayout recommendList;
        public GameObject noFoodTips;
        private ListProvider foodDataProvider = new ListProvider();
        /// <summary>
        /// Rebuilt on each RefreshContents. The isChoosen flags in it are the window's selection
        /// state, read by Confirm and by the exp totals.
        /// </summary>
        private List<UIGemStrengthFoodItem.ItemData> foodDatas = new List<UIGemStrengthFoodItem.ItemData>();
        /// <summary>
        /// Built once on the first refresh and reused on later shows.
        /// </summary>
        private List<ConfItemGem> recommendItems = null;
        private ListProvider foodRecommendProvider = new ListProvider();
        protected override void OnInit()
        {
            base.OnInit();
            btnConfirm.OnClick(OnConfirmClicked);
            btnClose.OnClick(OnCloseClicked);
        }
        protected override void OnShow()
        {
            base.OnShow();
            RefreshContents();
        }
        private void RefreshContents()
        {
            Cmd cmd = GetCmd<Cmd>();
            // Without a command there is no target, so the window closes at once.
            if (cmd == null)
            {
                Finish();
                return;
            }
            var mans = Bean<ItemGemMan>.Instance;
            var enumerator = mans.GetGemEnumerator();
            foodDatas.Clear();
            while (enumerator.MoveNext())
            {
                DataItemGem gem = enumerator.Current.Value as DataItemGem;
                if (gem == null)
                {
                    continue;
                }
                // Equipped gems and the target itself are left out, so neither can be fed into the
                // strengthening.
                if (gem.GetEquipedHero() != null)
                {
                    continue;
                }
                if (gem.uuid == cmd.target.uuid)
                {
                    continue;
                }
                var itemData = new UIGemStrengthFoodItem.ItemData();
                itemData.gem = gem;
                itemData.isChoosen = cmd.selected == null ? false : cmd.selected.Contains(gem.uuid);
                itemData.onChoose = OnItemSelected;
                foodDatas.Add(itemData);
            }
            foodDatas.Sort(GemTool.SortFood);
            foodDataProvider.Set(foodDatas);
            foodList.SetData(foodDataProvider);
            noFoodTips.SetActiveEx(foodDatas.Count == 0);
            if (recommendItems == null)
            {
                recommendItems = new List<ConfItemGem>();
                for (int i = 0; i < Config.gemrecommends.strengthen_foods.Length; i++)
                {
                    // Config ids with no matching gem config are skipped.
                    var item = Config.Get<ConfItemGem>(Config.gemrecommends.strengthen_foods[i]);
                    if (item != null)
                    {
                        recommendItems.Add(item);
                    }
                }
            }
            foodRecommendProvider.Set(recommendItems);
            recommendList.SetData(foodRecommendProvider);
            ResetPosition();
            RefreshExpStatistics();
        }
        private void ResetPosition()
        {
            scroll.ResetPosition();
            layout.Relayout();
        }
        private void OnConfirmClicked()
        {
            Finish();
            // Only gems whose isChoosen flag is set are passed on; if the strengthen window is not
            // open, the selection is dropped.
            var win = UIMan.Instance.GetWindow<GUIGemStrength>(WindowID.WinGemStrength);
            if (win)
            {
                using (var list = TempList<DataItemGem>.Alloc())
                {
                    for (int i = 0; i < foodDatas.Count; i++)
                    {
                        if (foodDatas[i].isChoosen)
                        {
                            list.Add(foodDatas[i].gem);
                        }
                    }
                    win.ResetFoodList(list);
                }
            }
        }
        public void OnCloseClicked()
        {
            Finish();
        }
        /// <summary>
        /// Returns null when no command is set. RefreshExpStatistics and OnItemSelected dereference
        /// it, so they rely on a command being present.
        /// </summary>
        DataItemGem Target
        {
            get
            {
                var cmd = GetCmd<Cmd>();
                if (cmd != null)
                {
                    return cmd.target;
                }
                return null;
            }
        }
        private void RefreshExpStatistics()
        {
            //1.计算经验状态
            var target = Target;
            // The exp left to the next level is the requirement for the target's qualification and
            // level minus the exp already earned in that level; for example, 500 - 120 = 380.
            var needExp = ItemGemMan.GetItemStrengthExpNeedByLevel(target.Qualification, target.Level) - target.GemExtra.level_exp;
            expNeed.SetTextEx(Locale.L("ui.gem.need.exp", needExp));
            //计算可提供经验
            int choosenExp = 0;
            for (int i = 0; i < foodDatas.Count; i++)
            {
                if (foodDatas[i].isChoosen)
                {
                    // Sums the exp that GemTool says each ticked food gem provides; for example,
                    // 100 + 250 = 350.
                    choosenExp += GemTool.GetItemExpProvide(foodDatas[i].gem);
                }
            }
            chooseExp.SetTextEx(Locale.L("ui.gem.choose.exp", choosenExp));
        }
        /// <summary>
        /// Treats data.isChoosen as the new state. A deselection only refreshes the totals, while a
        /// selection can be reverted here by clearing the flag.
        /// </summary>
        private void OnItemSelected(UIGemStrengthFoodItem.ItemData data)
        {
            if (data.isChoosen)
            {
                int times = 0;
                int choosenExp = 0;
                var target = Target;
                // A target already at max level cannot take any food.
                if (target.Level >= target.MaxLevel)
                {
                    data.isChoosen = false;
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.strengthen.reached.max.level"));
                    return;
                }
                // times counts every ticked item including this one, while choosenExp adds only
                // the exp of the other picks.
                for (int i = 0; i < foodDatas.Count; i++)
                {
                    if (foodDatas[i].isChoosen)
                    {
                        times++;
                        if (data.gem.uuid != foodDatas[i].gem.uuid)
                        {
                            choosenExp += GemTool.GetItemExpProvide(foodDatas[i].gem);
                        }
                    }
                }
                // For example, with a limit of 5, a sixth pick makes times 6 and is reverted.
                if (times > Config.itemgemconst.levelup_max_gems)
                {
                    data.isChoosen = false;
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.strength.max.restrict"));
                }
                // The exp of the other picks is converted to the level it would reach, and this
                // pick is reverted if that level already is the max level.
                if (GemTool.GetExpStrengthLevelTo(target, choosenExp) >= target.MaxLevel)
                {
                    data.isChoosen = false;
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.strength.maxlevel.restrict"));
                }
            }
            // Runs on every path except the max-level rejection above, so the totals follow the
            // new selection.
            RefreshExpStatistics();
        }
    }
}
