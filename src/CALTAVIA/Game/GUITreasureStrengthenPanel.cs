/*
 * Runs the treasure strengthening screen. The player picks up to five food treasures, through the
 * food list or with auto-add, and sees a preview of the exp gained, the money cost, the target
 * level and the attribute values. The pick is then committed through TreasureMan. OnRefreshPanel
 * is the central rebuild: every change to the selection goes through it, and it replaces
 * choosedList. OnInit binds the clicks once, while OnShow and OnHide subscribe and unsubscribe the
 * completion event that refreshes the panel and tweens the exp bars.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {

/// <summary>
/// 宝物强化界面
/// </summary>
public class GUITreasureStrengthenPanel : GUIView {
    public UILabel strengthen_level_label;                                      // 强化等级/最大等级
    public UILabel lv_label;                                                    // 等级文本
    public UILabel lv_add;                                                      // 等级描述
    public UILabel lv_add_lv;                                                   // 等级描述等级
    public UILabel exp_label;                                                   // 经验值
    public UILabel attr1_name;                                                  // 属性1描述
    public UILabel attr1_val;                                                   // 属性1数值
    public UISprite lv_arrow;
    public UISprite attr1_arrow;
    public UILabel attr1_target_val;                                            // 属性1数值
    public UILabel attr2_name;                                                  // 属性2描述
    public UILabel attr2_val;                                                   // 属性2数值
    public UISprite attr2_arrow;                                                // 属性2提示
    public UILabel attr2_target_val;                                            // 属性2数值
    public UIIconTreasureStrengthenCost[] cost_icons;                           // 强化材料
    public UILabel get_exp_label;                                               // 可获取的经验
    public UILabel cost_label;                                                  // 消耗金币数量
    public UIParticleController particle_contr;
    public Collider strengthen_btn;                                             // 强化按钮
    public Collider auto_add_btn;                                               // 自动添加按钮
    public UISlider bra_now;                                                    // 当前经验
    public UISlider bra_add;                                                    // 强化可增加的部分
    public GameObject already_max;                                              // 已经满级
    public GameObject cost_obj;                                                 // 消耗
    public UILabel max_level_label;                                             // 强化等级
    public Collider attr_extra_btn;                                             // 附加属性
    public GameObject[] attr_anis;                                              // 属性文本闪烁动画
    public GameObject[] choosed_anis;                                           // 材料投射动画
    public TweenBezier[] bezier_anis;                                           // 材料贝塞尔曲线动画
    public GameObject[] attrRoots;                                              // 属性表的父类

    /// <summary>
    /// 所有可选取的食材
    /// </summary>
    private List<DataItemTreasure> choosedList = new List<DataItemTreasure>();
    private DataItemTreasure dataTreasure;                                             // 当前强化的宝物
    /// <summary>
    /// Set by OnRefreshPanel from the selected exp and read by OnTreasureStrengthen for the money
    /// check.
    /// </summary>
    private int moneyNeeded;                                                           // 强化所需银币
    /// <summary>
    /// Read by ShowChoosedAnis as the number of slot and curve animations to play.
    /// </summary>
    private int choosedTreasuresCount = 0;                                             // 当前成功选择的食材数
    /// <summary>
    /// Cost icon slots are cleared up to this count, so cost_icons is expected to hold at least
    /// five entries.
    /// </summary>
    private const int canChoosedTreasureCount = 5;                                     // 强化位数量

    /// <summary>
    /// 初始化
    /// </summary>
    public void OnInit() {
        // 绑定强化格子事件
        for (int i = 0; i < cost_icons.Length; ++i) {
            // Copying the loop variable gives each click closure its own index; otherwise every
            // closure would see the final value of i.
            int index = i;
            UIEventUtils.OnClick(cost_icons[index], () => OnClickSelectTreasure(index));
        }

        // 自动添加按钮
        UIEventUtils.OnClick(auto_add_btn, OnAutoAddClicked);

        // 强化按钮
        UIEventUtils.OnClick(strengthen_btn, OnTreasureStrengthen);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void OnShow() {
        // 强化成功
        TreasureMan tm = Bean<TreasureMan>.Instance;
        // Each += adds another handler. Calling OnShow twice without OnHide would run the
        // completion refresh twice.
        tm.OnTreasureStrengthenComplete += OnTreasureStrengthenComplete;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void OnHide() {
        if (choosedList != null) {
            // Clearing here means a later showing starts with no food selected.
            choosedList.Clear();
        }

        TreasureMan tm = Bean<TreasureMan>.Instance;
        // Paired with the subscription in OnShow.
        tm.OnTreasureStrengthenComplete -= OnTreasureStrengthenComplete;
    }

    /// <summary>
    /// 成功动画
    /// </summary>
    /// <param name="active"></param>
    public void ShowSuccessAnis(bool active) {
        ShowChoosedAnis(active);
    }


    /// <summary>
    /// 属性闪烁动画
    /// </summary>
    /// <param name="show"></param>
    public void ShowLabelFlashAnim(bool show)
    {
        for (int i = 0; i < attr_anis.Length; ++i) {
            attr_anis[i].SetActiveEx(show);
        }
    }

    /// <summary>
    /// 材料飞入强化台动画
    /// </summary>
    /// <param name="active"></param>
    private void ShowChoosedAnis(bool active) {
        // Every animation is switched off first, so a replay starts from a clean state and extra
        // slots stay hidden.
        for (int i = 0; i < choosed_anis.Length; ++i) {
            choosed_anis[i].SetActiveEx(false);
        }

        for (int i = 0; i < bezier_anis.Length; ++i) {
            bezier_anis[i].SetActiveEx(false);
        }

        if(active) {
            // Only the first choosedTreasuresCount slots animate. For example, two foods play the
            // slot and curve animations 0 and 1.
            for(int i = 0; i < choosedTreasuresCount; ++i)
                choosed_anis[i].SetActiveEx(true);

            for(int i = 0; i < choosedTreasuresCount; ++i) {
                bezier_anis[i].SetActiveEx(true);
                // Each curve tween runs from the start (0) to the end (1).
                bezier_anis[i].StartTween(0.0f, 1.0f, false);
            }
        }
    }

    /// <summary>
    /// 点击食材
    /// </summary>
    private void OnClickSelectTreasure(int index) {
        // The food list gets a copy, so choosedList changes only when its callback passes a result
        // back into OnRefreshPanel.
        List<DataItemTreasure> list = new List<DataItemTreasure>();
        list.AddRange(choosedList);
        
        TreasureTool.OpenTreasureFoodList(dataTreasure, list, OpenTreasureFoodList);
    }

    /// <summary>
    /// 点击强化
    /// </summary>
    public void OnTreasureStrengthen()
    {
        // Committing is refused when no food is selected.
        if(choosedList.Count == 0) {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.strength.list.is.none"));
            return;
        }

        ConfCost cost = new ConfCost();
        cost.cost_type = EGoodsType.GOODS_MONEY;
        cost.cost_count = moneyNeeded;
        // The money needed for the current selection is checked first; the commit is skipped when
        // the check fails.
        if(!CostOrConditionCheckTool.CheckCostAndCondition(cost, true, 1)) {
            return;
        }

        // The server commit takes uuids, so the selected treasures are reduced to their ids here.
        List<long> list = new List<long>();
        for(int i = 0; i < choosedList.Count; ++i) {
            list.Add(choosedList[i].uuid);
        }

        // When developed food is in the list, the player must confirm first; the commit runs only
        // when the dialog result's BoolenParam is true.
        if(Bean<TreasureMan>.Instance.HasDevelopedTreasure(list)) {
            // 有开发过的
            UINodeEventListener listener = new UINodeEventListener();
            listener.onNodeFinish = (evt) => {
                if(evt != null && evt.BoolenParam) {
                    Bean<TreasureMan>.Instance.CommitTreasureStrength(dataTreasure.uuid, list);
                }
            };

            DialogCreator.ShowYesNoMessage(Locale.L("ui_treasure_refine_dialog_title"),
                                           Locale.L("ui_treasure_refine_dialog_contained"),
                                           Locale.L("ui_treasure_refine_dialog_yes"),
                                           Locale.L("ui_treasure_refine_dialog_no"),
                                           listener);
        } else if(Bean<TreasureMan>.Instance.HasAdvancedTreasure(dataTreasure.uuid, list)) {
            // 有进阶以上的
            UINodeEventListener listener = new UINodeEventListener();
            listener.onNodeFinish = (evt) => {
                if(evt != null && evt.BoolenParam) {
                    choosedTreasuresCount = list.Count;
                    Bean<TreasureMan>.Instance.CommitTreasureStrength(dataTreasure.uuid, list);
                }
            };

            DialogCreator.ShowYesNoMessage(Locale.L("ui_treasure_refine_dialog_title"),
                                           Locale.L("ui_treasure_rstrengthen_dialog_contained"),
                                           Locale.L("ui_treasure_refine_dialog_yes"),
                                           Locale.L("ui_treasure_refine_dialog_no"),
                                           listener);

        } else {
            // 正常情况
            Bean<TreasureMan>.Instance.CommitTreasureStrength(dataTreasure.uuid, list);
        }
    }

    /// <summary>
    /// 点击自动添加
    /// </summary>
    public void OnAutoAddClicked() {
        // Candidate foods are sorted before filtering, so the sort order decides which five are
        // kept.
        List<DataItemTreasure> list = Bean<TreasureMan>.Instance.GetFoodTreasureList(dataTreasure.uuid);
        TreasureTool.SortDataItemTreasureListForFood(list);

        // 不是进阶以下的  并且 可穿戴的
        for(int i = list.Count - 1; i > -1; --i) {
            // Walking backwards lets RemoveAt run without skipping entries. A food is dropped only
            // when it is both equippable and above qualificationLevel.
            if(list[i].TreasureConf.qualification > Bean<TreasureMan>.Instance.qualificationLevel && list[i].TreasureConf.can_equip)
                list.RemoveAt(i);

        }

        if(list.Count <= 0) {
            UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.strength.has.no.food"));
            return;
        }

        // Only the first five sorted candidates are kept. For example, eight candidates are cut
        // down to indices 0 to 4.
        if(list.Count > canChoosedTreasureCount)
            list.RemoveRange(canChoosedTreasureCount, list.Count - canChoosedTreasureCount);

        // Auto-add replaces the whole current selection rather than adding to it.
        OnRefreshPanel(dataTreasure, list, false);
        GUITreasureDevelop.ClearFlyAttrAnimation();
    }

    /// <summary>
    /// 移除已选择的食材
    /// </summary>
    /// <param name="treasure"></param>
    private void OnRemoveCostTreasure(DataItemTreasure treasure) {
        // The rebuild works on a copy and passes it to OnRefreshPanel, which clears choosedList
        // before refilling it.
        List<DataItemTreasure> list = new List<DataItemTreasure>();
        list.AddRange(choosedList);

        for(int j = 0; j < choosedList.Count; ++j) {
            if(treasure.uuid == choosedList[j].uuid)
                list.RemoveAt(j);
        }

        OnRefreshPanel(dataTreasure, list, false);
    }

    private void OnTreasureStrengthenComplete(int old_level, int new_level) {
        // Passing a null list clears the selection. The success flag tells OnRefreshPanel not to
        // set the bars directly, so the tween below drives them.
        OnRefreshPanel(dataTreasure, null, true);

        // totalExp is read after the refresh, so it is the exp needed at the new level.
        float totalExp = Bean<TreasureMan>.Instance.GetStrengthenUpgradeNeedExp(dataTreasure.uuid);
        // The bar value is the exp fraction plus the number of levels gained. For example, 30/100
        // exp after gaining one level gives 1.3.
        float strengthenBar = (float)(dataTreasure.StrengthenExp) / totalExp + (new_level - old_level);
        if(strengthenBar > 2f) {
            // Values above 2 are moved down into the range from 1 to 2. For example, 3.3 has a
            // floor of 3, so 2 is subtracted and the value becomes 1.3.
            strengthenBar -= Mathf.FloorToInt(strengthenBar) - 1;
        }
        
       bra_now.SetSliderTweenValueEx(strengthenBar);

        // bra_add starts from bra_now's current value and tweens to the same target.
        bra_add.SetSliderValueEx(bra_now.value);
        bra_add.SetSliderTweenValueEx(strengthenBar);
    }

    /// <summary>
    /// 打开所有食材界面的回调
    /// </summary>
    /// <param name="list"></param>
    private void OpenTreasureFoodList(List<DataItemTreasure> list) {
        // The list chosen in the food list replaces the current selection.
        OnRefreshPanel(dataTreasure, list, false);
    }

    public void OnRefreshPanelAfterStrengthenSuccess(DataItemTreasure treasure) {
        List<DataItemTreasure> list = null;

        if(choosedList.Count > 0) {
            // A copy is required because OnRefreshPanel clears choosedList before adding the list;
            // passing choosedList itself would empty it.
            list = new List<DataItemTreasure>(choosedList);
        }
        OnRefreshPanel(treasure, list, true);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    /// <param name="list"></param>
    public void OnRefreshPanel(DataItemTreasure treasure, List<DataItemTreasure> list = null, bool isStrengthenSuccess = false, int oldLevel = -1, int newLevel = -1) {
        // The treasure is fetched again by uuid so the panel uses current data; an unknown uuid
        // leaves the panel unchanged.
        dataTreasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid);
        if(dataTreasure == null)
            return;

        choosedList.Clear();

        if(oldLevel < 0) {
            // The default oldLevel comes from the treasure passed in, while everything else uses
            // the fetched dataTreasure.
            oldLevel = treasure.StrengthenLevel;
        }

        if(list != null) {
            choosedList.AddRange(list);
            choosedTreasuresCount = list.Count;
        } else {
            choosedTreasuresCount = 0;
        }

        // At max level the panel shows the max state and returns early, so the cost icons, exp and
        // money labels are not updated.
        if(Bean<TreasureMan>.Instance.AchieveMaxStrengthLevel(dataTreasure.uuid)) {
            SetMaxLevelShowOrHide(true);
            max_level_label.SetTextEx(oldLevel);
            strengthen_level_label.SetTextEx(string.Format("{0}/{1}", oldLevel, dataTreasure.TreasureConf.strengthen_max_level));
            ShowTargetAttrs(dataTreasure, newLevel, oldLevel);
            attr_extra_btn.SetActiveEx(false);
            return;
        } else {
            SetMaxLevelShowOrHide(false);
        }
        strengthen_level_label.SetTextEx(string.Format("{0}/{1}", oldLevel, dataTreasure.TreasureConf.strengthen_max_level));
        OnRefreshCostIcons(list);
        // With a null or empty list, add_exp comes from TreasureManager for that input and drives
        // both the cost and the preview.
        int add_exp = Bean<TreasureMan>.Instance.GetAllTreasuresStrengthenExpByItem(list);
        get_exp_label.SetTextEx(add_exp);
        moneyNeeded = Bean<TreasureMan>.Instance.GetStrengthenCostMoney(add_exp);
        cost_label.SetTextEx(moneyNeeded);
        // The cost is shown in white when the player's money covers it and in red otherwise.
        cost_label.SetColorEx(moneyNeeded <= Bean<RoleMan>.Instance.Money ? Color.white : Color.red);
        if(newLevel < 0)
            newLevel = Bean<TreasureMan>.Instance.GetCanUpgradeStrengthenLevel(dataTreasure, add_exp) + dataTreasure.StrengthenLevel;

        ShowTargetAttrs(dataTreasure, newLevel, oldLevel);

        float total_exp = Bean<TreasureMan>.Instance.GetStrengthenUpgradeNeedExp(dataTreasure.uuid);

        if(list == null || list.Count == 0)
            bra_add.value = bra_now.value;

        if(!isStrengthenSuccess) {
            bra_now.SetSliderValueEx((float)(dataTreasure.StrengthenExp) / total_exp);
            // The gain bar is capped at 1. For example, with 40 exp, 80 added and 100 needed it
            // shows 1; with 30 added it shows 0.7.
            bra_add.SetSliderValueEx((float)(dataTreasure.StrengthenExp + add_exp) > total_exp ? 1 : (float)(add_exp + dataTreasure.StrengthenExp) / total_exp);
        }
        // The label shows the exp after adding the selected food, over the exp needed for the next
        // level.
        exp_label.SetTextEx(string.Format("({0}/{1})", dataTreasure.StrengthenExp + add_exp, total_exp));

        // 强化属性预览按钮，暂时不用不用了
        attr_extra_btn.SetActiveEx(false);
    }

    /// <summary>
    /// 刷新材料icon
    /// </summary>
    private void OnRefreshCostIcons(List<DataItemTreasure> list) {
        // All five slots are cleared first, so slots beyond the new list become empty.
        for(int j = 0; j < canChoosedTreasureCount; ++j)
            cost_icons[j].SetData(null, null);

        if(list != null && list.Count > 0) {
            for(int i = 0; i < list.Count; ++i) {
                // Each filled slot gets OnRemoveCostTreasure so clicking it removes that food.
                cost_icons[i].SetData(list[i], OnRemoveCostTreasure);
                cost_icons[i].OnInit();
            }
        }
    }

    /// <summary>
    /// 显示预览属性
    /// </summary>
    /// <param name="treasure"></param>
    private void ShowTargetAttrs(DataItemTreasure treasure, int targetLevel, int currLevel = -1) {
        if(currLevel < 0)
            currLevel = treasure.StrengthenLevel;

        lv_label.SetTextEx(currLevel);
        for(int i = 0; i < 2; ++i) {
            int count = treasure.TreasureConf.strengthen_attrs != null ? treasure.TreasureConf.strengthen_attrs.Length : 0;
            // Only the attribute rows backed by config entries are shown. For example, one
            // strengthen attribute shows only the first row.
            attrRoots[i].SetActiveEx(i < count);
        }

        attr1_name.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrName(treasure.uuid, 1));
        attr1_val.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrValueDesc(treasure.uuid, 1, currLevel));
        attr2_name.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrName(treasure.uuid, 2));
        attr2_val.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrValueDesc(treasure.uuid, 2, currLevel));

        if(targetLevel <= currLevel) {
            // The preview always shows at least the next level; a target of 3 at level 5 is raised
            // to 6.
            targetLevel = currLevel + 1;
        }

        // The target preview arrows and values are hidden once the treasure is at max strengthen
        // level.
        SetShowOrHide(!Bean<TreasureMan>.Instance.AchieveMaxStrengthLevel(treasure.uuid));
        lv_add_lv.SetTextEx(targetLevel);
        attr1_target_val.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrValue(treasure.TreasureConf, targetLevel, 1));
        attr2_target_val.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrValue(treasure.TreasureConf, targetLevel, 2));
    }

    /// <summary>
    /// 属性预览显隐
    /// </summary>
    /// <param name="show"></param>
    private void SetShowOrHide(bool show) {
        lv_add.SetActiveEx(show);
        lv_add_lv.SetActiveEx(show);
        attr1_arrow.SetActiveEx(show);
        attr1_target_val.SetActiveEx(show);
        attr2_arrow.SetActiveEx(show);
        attr2_target_val.SetActiveEx(show);
    }

    /// <summary>
    /// 是否满级
    /// </summary>
    /// <param name="show"></param>
    private void SetMaxLevelShowOrHide(bool show) {
        // At max level the arrow, exp bars, cost and level label are hidden and the max marker is
        // shown; otherwise the reverse.
        lv_arrow.SetActiveEx(!show);
        bra_now.SetActiveEx(!show);
        bra_add.SetActiveEx(!show);
        already_max.SetActiveEx(show);
        cost_obj.SetActiveEx(!show);
        lv_label.SetActiveEx(!show);
    }
}

}
