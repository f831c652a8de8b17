/*
 * Shows one farm assistant skill: its description and, depending on whether the skill is bought
 * and whether its buy restriction is met, a bought marker, a price with a buy button, or the
 * restriction text. OnInit must run first to wire the buy button. Refresh caches the area id and
 * assistant so the button handler can act on them later. Dungeon-unlocked assistants go to a
 * battle setup; other assistants are bought through FarmMan, and the success effect plays only
 * when the caller invokes PlayBuySuccessEffect.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmSkillInfo : GUIView
    {
        public GameObject btnBuy;
        public UIUnifiedIcon buyPrice;
        public UILabel desc;

        public UILabel restriction;

        public UILabel bought;

        public UILabel comebackEffecctive;
        public GameObject buySuccessEff;
        public GameObject boughtEff;
        

        /// <summary>
        /// Written by Refresh and read by OnBuyClicked. While the area id is 0 or no assistant is
        /// cached, a buy click only logs.
        /// </summary>
        protected int cachedAreaId;
        protected ConfFarmArea.ConfFarmAssistant cachedConf;
        
        public void OnInit()
        {
            btnBuy.OnClick(OnBuyClicked);
        }

        /// <summary>
        /// Asserts that both the assistant and the area exist. The success effect is hidden on
        /// every refresh, so it appears only after PlayBuySuccessEffect is called again.
        /// </summary>
        public void Refresh(int areaId, ConfFarmArea.ConfFarmAssistant conf)
        {
            FarmAreaData farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(areaId);
            Global.Assert(conf != null && farmAreaData != null);

            buySuccessEff.SetActiveEx(false);

            cachedConf = conf;
            cachedAreaId = areaId;

            desc.SetTextEx(Locale.L(conf.desc));
            if (farmAreaData.IsSkillBought(conf))
            {
                btnBuy.SetActiveEx(false);
                restriction.SetActiveEx(false);
                buyPrice.SetActiveEx(false);
                boughtEff.SetActiveEx(true);

                desc.SetDarkenEx(false);
                // While the area is farming or awaiting harvest, a bought skill that is missing
                // from farmingAssistants shows the come-back-effective label instead of the bought
                // label. A null farmingAssistants shows the bought label.
                if ((farmAreaData.State == DataFarmRun.FarmState.FS_FARMING
                    || farmAreaData.State == DataFarmRun.FarmState.FS_HARVEST)
                    && (farmAreaData.farmingAssistants != null
                        && !farmAreaData.farmingAssistants.Contains(conf.assistant_id)))
                {
                    comebackEffecctive.SetActiveEx(true);
                    bought.SetActiveEx(false);
                }
                else
                {
                    bought.SetActiveEx(true);
                    comebackEffecctive.SetActiveEx(false);
                }
            }
            else
            {
                desc.SetDarkenEx(true);
                buyPrice.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.CostCount;
                buyPrice.Params.OnlyMain = true;
                boughtEff.SetActiveEx(false);
                // The price, the buy button and the SaveSkillChecked mark are applied only when
                // the restriction is met. The price shows only the first entry of enable_costs and
                // is hidden when the list is empty.
                if (Bean<FarmMan>.Instance.IsBuyRestrictionIsMeet(conf))
                {
                    if (conf.enable_costs != null && conf.enable_costs.Length != 0) {
                        buyPrice.SetActiveEx (true);
                        buyPrice.ShowEx (conf.enable_costs [0]);
                    } else {
                        buyPrice.SetActiveEx (false);
                    }

                    btnBuy.SetActiveEx(true);
                    restriction.SetActiveEx(false);
                    bought.SetActiveEx(false);
                    comebackEffecctive.SetActiveEx(false);

                    Bean<FarmMan>.Instance.SaveSkillChecked(areaId, conf.assistant_id);
                }
                else
                {
                    buyPrice.SetActiveEx(false);
                    btnBuy.SetActiveEx(false);
                    bought.SetActiveEx(false);
                    comebackEffecctive.SetActiveEx(false);
                    restriction.SetActiveEx (true);
                    restriction.SetTextEx (GetSkillRestriction (conf));
                }
            }
        }

        /// <summary>
        /// Fills the localized restriction text with condition_value. A dungeon condition gives an
        /// empty string, and any other unlisted type throws.
        /// </summary>
        static string GetSkillRestriction (ConfFarmArea.ConfFarmAssistant conf)
        {
            Global.Assert(conf != null);

            switch (conf.condition_type) {
            case ConfFarmArea.AssistantConditionType.ACT_VIP_LEVEL:
                return Locale.L("ui.farm.assistant.vip.restrict.long", conf.condition_value);

            case ConfFarmArea.AssistantConditionType.ACT_PLAYER_LEVEL:
                return Locale.L("ui.farm.assistant.role.restrict.long", conf.condition_value);

            case ConfFarmArea.AssistantConditionType.ACT_DUNGEON_FINISH:
                return "";

            default:
                throw new ArgumentOutOfRangeException();
            }
        }

        public void PlayBuySuccessEffect()
        {
            buySuccessEff.SetActiveEx(true);
        }

        /// <summary>
        /// Does nothing if the skill is already bought. A dungeon-unlocked assistant opens a battle
        /// preparation view instead of a purchase. Any other assistant is committed only when its
        /// restriction is met and CheckCostEnough passes for enable_costs with a count of 1;
        /// otherwise a not-enough-cash message is shown.
        /// </summary>
        void OnBuyClicked()
        {
            if (cachedAreaId > 0 && cachedConf != null) {
                FarmAreaData farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData (cachedAreaId);
                if (farmAreaData == null) {
                    LogMan.Crash ("area cannot be found" + cachedAreaId);
                    return;
                }

                if (farmAreaData.IsSkillBought (cachedConf))
                    return;
                
                if (Bean<FarmMan>.Instance.IsDungeonOpenAssistant (cachedConf)) {
                    GUIFarmAttackPrepare.Cmd cmd = new GUIFarmAttackPrepare.Cmd (
                        areaId: farmAreaData.id, 
                        assistantId: cachedConf.assistant_id,
                        cmd: CmdID.CmdFarmAssistantBattle);

                    Bean<UIMan>.Instance.NavigateShow (cmd);

                } else {
                   if (Bean<FarmMan>.Instance.IsBuyRestrictionIsMeet (cachedConf)) {
                    if (Bean<ItemMan>.Instance.CheckCostEnough (cachedConf.enable_costs, 1)) {
                            Bean<FarmMan>.Instance.CommitBuyFarmAssistant (cachedAreaId, cachedConf.assistant_id);
                        } else 
                        {
                            UIUtils.ShowSystemErrorMessage (Locale.L ("ui.common.tip.not.enough.cash"));
                        }
                    } else {
                        LogMan.Crash ("the skill is not meet the buy condition, the botton should be hiden");
                    }
                }
            }
            else {
                LogMan.Crash ("the param is not validate");
            }
        }
    }
}
