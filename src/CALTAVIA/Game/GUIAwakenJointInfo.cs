/*
 * Popup tip for one hero-awaken joint. It shows the joint's attribute effect, the item it costs
 * with the owned count, and either an awaken button or a condition or awakened text. The joint
 * config arrives in the Cmd; OnRefresh copies it into jointConf and costConf, fills the widgets
 * and then positions the tip. OnShow subscribes to global clicks, the awaken result event and the
 * click limiter, and OnHide removes the same three. A confirmed awaken is committed through
 * HeroAwakenMan, and the result handler updates hero data, posts attribute messages and may open
 * the star-up panel.
 */
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIAwakenJointInfo : GUIWindow
    {
        public class Cmd : CmdTip
        {
            public ConfHeroAwakenJoint jointInfo;

            public Cmd(Rect rect) : base(rect, CmdID.CmdAwakenJointInfo) { }
        }

        /// <summary>
        /// Hides the base member with new; OnWinClick compares clicked objects against this widget.
        /// </summary>
        public new UIWidget tipWidget;
        public UILabel effectDesc;

        public UILabel costCaption;
        public UIUnifiedIcon itemIcon;
        public UILabel itemName;

        public UILabel awakenCondition;
        /// <summary>
        /// Also hides a base member; this collider is the one registered with ClickLimitTool and
        /// returned to the tutorial.
        /// </summary>
        public new Collider awakenBtn;
        public UILabel awakenBtnDesc;

        public UILabel awakenDesc;

        /// <summary>
        /// Both are set in RefreshContent, so the click handlers assume the window has been
        /// refreshed with its Cmd before they run.
        /// </summary>
        private ConfHeroAwakenJoint jointConf;
        private ConfCost costConf;

        protected override void OnInit()
        {
            base.OnInit();
            awakenCondition.SetColorEx(Color.white);
            itemIcon.OnClickIcon += OnIconBtnClick;
            // Fraction mode shows owned over required; the built-in info dialog is turned off
            // because OnIconBtnClick opens the item info itself.
            itemIcon.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.Fraction;
            itemIcon.Params.HasInfoDialog = false;
        }

        protected override void OnShow()
        {
            base.OnShow();
            UICamera.onClick += OnWinClick;
            Bean<HeroAwakenMan>.Instance.OnJointInfoAwaken += OnJointAwaken;
            ClickLimitTool.Add(awakenBtn.gameObject, OnAwakenBtnClick);
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelAwakenJointInfoShow");
        }

        protected override void OnHide()
        {
            UICamera.onClick -= OnWinClick;
            Bean<HeroAwakenMan>.Instance.OnJointInfoAwaken -= OnJointAwaken;
            ClickLimitTool.Remove(awakenBtn.gameObject);
        }

        private void OnWinClick(GameObject go)
        {
            // A click on any object other than the tip widget or the awaken button closes the
            // window; with no tipWidget, every click closes it.
            if (tipWidget == null || (tipWidget.gameObject != go && awakenBtn.gameObject != go))
            {
                Finish();
            }
        }

        private void OnAwakenBtnClick()
        {
            // The single resolved cost is checked with a count of 1; if the check fails, nothing
            // is committed.
            if (!CostOrConditionCheckTool.CheckCostAndCondition(new ConfCost[] { costConf }, true, 1))
                return;

            Bean<HeroAwakenMan>.Instance.CommitJointAwaken(jointConf.id);
        }

        private void OnIconBtnClick()
        {
            ItemTool.OpenItemInfoOnly(Config.Get<ConfItem>(costConf.cost_id, true));
        }

        private void OnJointAwaken(GCostOrBonusResult costOrBonus)
        {
            // 觉醒的技能组解锁
            DataHero data = Bean<HeroMan>.Instance.GetMain();
            // Cached skill data on the hero and on fashions is cleared before the result is
            // applied, so later reads rebuild it with the newly unlocked skill group.
            data.ClearCachedAllSkillData();
            Bean<HeroFashionMan>.Instance.ClearAllFashionCachedSkillData();
            // Star is read before and after the result is applied, because the bonus can raise it;
            // going from 3 to 4 gives a difference of 1 and triggers the star-up flow below.
            int starOld = data.Star;
            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(costOrBonus, true);
            int starNew = data.Star;

            Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroAwakenMainHeroBuffAttributeMessage.New());
            Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroAwakenTroopBuffAttributeMessage.New());

            // The tip closes before the star-up panel is navigated to.
            Finish();

            if (starNew - starOld > 0)
            {
                // 发消息，升星成功
                GUIStarUpPanel.CmdHeroRisingStar cmd = new GUIStarUpPanel.CmdHeroRisingStar(data);
                Bean<UIMan>.Instance.NavigateShow(cmd);

                // Star-specific recalculation is posted only when the star actually rose.
                data.SetIntrinsicSkillAttributeFactor();
                Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(data));
                Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopSkillAttributeMessage.New(data));
                Bean<FightPowerMan>.Instance.PostSkillLevelMessage(data);
                Bean<FightPowerMan>.Instance.PostMainHeroCaptainSkillAttributeFactors();
            }
        }

        protected override void OnRefresh()
        {
            RefreshContent();
            UITipTool.RefreshTipPosition(GetCmd<Cmd>(), tipWidget);
        }

        #region 服务器返回数据

        private void RefreshContent()
        {
            jointConf = GetCmd<Cmd>().jointInfo;
            // HeroAwakenMan chooses costConf from the joint's costs; it drives the item name, the
            // owned count and the pre-commit check.
            costConf = Bean<HeroAwakenMan>.Instance.GetAwakenCostConf(jointConf.costs);

            effectDesc.SetTextEx(jointConf.enhance_attr.AttrSetDesc);
            costCaption.SetTextEx(Locale.L("ui.awakenjoint.costCaption"));
            SetCostIcon();
            itemName.SetTextEx(Config.Get<ConfItemNormal>(costConf.cost_id, true).NameWithColor);

            // An already-awakened joint shows the awakened text and hides the button;
            // SetAwakenCondition below can still hide the button for any state other than
            // Awakable.
            if (Bean<HeroAwakenMan>.Instance.IsJointAwaken(jointConf.id))
            {
                awakenDesc.SetActiveEx(true);
                awakenBtn.SetActiveEx(false);
            }
            else
            {
                awakenDesc.SetActiveEx(false);
                awakenBtn.SetActiveEx(true);
                awakenBtnDesc.SetTextEx(Locale.L("ui.awakenjoint.buttonName"));
            }

            SetAwakenCondition(Bean<HeroAwakenMan>.Instance.GetJointAwakenState(jointConf.id));
        }

        private void SetCostIcon()
        {
            ConfCost cost = null;
            // Keeps the last cost of item type, so with several item costs only the final one
            // reaches the icon, while the counts come from costConf. With no item cost, the icon
            // is given null.
            for (int i = 0; i < jointConf.costs.Length; ++i)
            {
                if (jointConf.costs[i].cost_type == EGoodsType.GOODS_ITEM)
                {
                    cost = jointConf.costs[i];
                }
            }
            itemIcon.Show(cost);
            // The owned count is read from the main pack only.
            int ownedCnt = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, costConf.cost_id);
            itemIcon.SetCount(ownedCnt, costConf.cost_count, UIUnifiedIcon.Kth._1);
        }

        private void SetAwakenCondition(HeroAwakenMan.JointAwakenState state)
        {
            string conditionText = null;

            // Awakable hides the condition label and leaves the button as RefreshContent set it;
            // the other two states show their text and hide the button. Any other value leaves
            // conditionText null, and null is then written to the label.
            switch (state)
            {
                case HeroAwakenMan.JointAwakenState.Awakable:
                    awakenCondition.SetActiveEx(false);
                    break;
                case HeroAwakenMan.JointAwakenState.NotAwakable:
                    conditionText = Locale.L("ui.awakenjoint.awakenConditionNotAwakeable", ColorPaletteTool.GetColorHtmlString("hero.awaken.not.qualified"));
                    awakenCondition.SetActiveEx(true);
                    awakenBtn.SetActiveEx(false);
                    break;
                case HeroAwakenMan.JointAwakenState.Awaken:
                    conditionText = Locale.L("ui.awakenjoint.awakenConditionAwaken");
                    awakenCondition.SetActiveEx(true);
                    awakenBtn.SetActiveEx(false);
                    break;
            }

            awakenCondition.SetTextEx(conditionText);
        }

        #endregion
        #region 引导

        /// <summary>
        /// Tutorial lookup: only the alias ClickBtnAwaken maps to a button, and any other alias or
        /// a missing collider returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnAwaken")
            {
                if (awakenBtn != null)
                    return awakenBtn.gameObject;
            }

            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnAwaken")
            {
                // Runs the same path as a real click, including the cost check.
                OnAwakenBtnClick();
            }
        }

        #endregion
    }
}
