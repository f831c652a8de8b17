/*
 * A window that lists the friends' help records from its Cmd. A single icon shows the total bonus,
 * which is the per-help bonus multiplied by the number of records.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmFriendHelpList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<DataFarmRun.FriendHelpInfos.HelpInfo> infos;

            public Cmd() : base(CmdID.CmdFarmFriendHelpList)
            {
            }
        }

        public UIUnifiedIcon itemIcon;

        public UILabel itemDesc;

        public GameObject btnClose;

        public UIList helpHistory;
        
        private readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();
            btnClose.OnClick(OnCloseClicked);
        }

        private void OnCloseClicked()
        {
            Finish();
        }

        protected override void OnShow()
        {
            base.OnShow();

            var cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                // The infos list must be non-null, because its Count and contents are used below.
                Global.Assert(cmd.infos != null);
                var eachHelpBonus = DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus;
                // For example, a per-help bonus_count of 5 and 4 help records gives an icon count
                // of 20.
                int totalRewardedCount = eachHelpBonus.bonus_count * cmd.infos.Count;
                itemIcon.Params.ShowTip = true;
                // Builds a new ConfBonus with the shared bonus type and id so that the icon and
                // its tip show the summed count.
                itemIcon.ShowEx(new ConfBonus
                {
                    bonus_type = eachHelpBonus.bonus_type,
                    bonus_id = eachHelpBonus.bonus_id,
                    bonus_count = totalRewardedCount,
                });
                provider.Set(cmd.infos);
                helpHistory.SetData(provider);
            }
        }
    }
}
