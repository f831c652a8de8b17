/*
 * A confirmation dialog for one farm assistant of an area, passed in through Cmd. OnShow shows the
 * assistant icon and its costs. On confirm, an assistant that FarmMan reports as dungeon-opened
 * leads to the attack preparation for the area with that assistant_id. Otherwise the costs and
 * conditions are checked and the purchase is committed.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFarmBuyFarmSkill : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ConfFarmArea.ConfFarmAssistant data;
            public int areaId;

            public Cmd() : base(CmdID.CmdFarmBuyFarmSkill)
            {
            }
        }

        public UIUnifiedIcon icon;

        public GameObject btnCancel;

        public GameObject btnConfirm;

        public UITransformStatus costStatus;

        public UIUnifiedIcon[] costs;

        protected override void OnInit()
        {
            base.OnInit();
            btnCancel.OnClick(OnCancelClick);
            btnConfirm.OnClick(OnConfirmClick);
        }

        /// <summary>
        /// Reads cmd without a null check; OnShow finishes the window when cmd or its data is
        /// missing.
        /// </summary>
        private void OnConfirmClick()
        {
            var cmd = GetCmd<Cmd>();
            if (Bean<FarmMan>.Instance.IsDungeonOpenAssistant(cmd.data))
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFarmAttackPrepare.Cmd(cmd.areaId, cmd.data.assistant_id));
                return;
            }

            // If the cost or condition check fails, nothing is committed and the dialog stays
            // open.
            if(CostOrConditionCheckTool.CheckCostAndCondition(cmd.data.enable_costs))
            {
                Bean<FarmMan>.Instance.CommitBuyFarmAssistant(cmd.areaId, cmd.data.assistant_id);
                Finish();
            }
        }

        private void OnCancelClick()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.data != null)
            {
                icon.ShowEx(cmd.data);
                bool hasCosts = cmd.data.enable_costs != null && cmd.data.enable_costs.Length != 0;
                costStatus.SetActiveEx(hasCosts);
                if (hasCosts)
                {
                    // The status text is the number of costs, for example "2" for two costs.
                    costStatus.SetStatus(cmd.data.enable_costs.Length.ToString(), true);
                    // Fills only the first min(costs.Length, enable_costs.Length) slots. With 3
                    // slots and 2 costs, slot 2 keeps its earlier contents; with 5 costs, only the
                    // first 3 are shown.
                    for (int i = 0; i < costs.Length; i++)
                    {
                        if (i < cmd.data.enable_costs.Length)
                        {
                            costs[i].ShowEx(cmd.data.enable_costs[i]);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                LogMan.Error("cmd is error");
                Finish();
            }
        }
    }
}
