/*
 * A window shown after helping a friend. It lists the rewards and loops the Thanks moogle action
 * using the config from its Cmd, and hides the moogle again in OnHide.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmHelpFriendRewards : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public List<UIListFarmAwardIconItem.FarmAwardData> datas;

            public ConfFarmArea.ConfMoogleModel moogleConf;

            /// <summary>
            /// Both the reward data and the moogle config must be supplied when the window is
            /// opened.
            /// </summary>
            public Cmd(List<UIListFarmAwardIconItem.FarmAwardData> rewardDatas, ConfFarmArea.ConfMoogleModel moogleConf) : base(CmdID.CmdFarmHelpFriendRewards) 
            {
                this.datas = rewardDatas;
                this.moogleConf = moogleConf;
            }
        }

        public UIList rewards;

        public GUIMoogleModel moogleModel;

        public GameObject btnClose;

        private readonly ListProvider provider = new ListProvider();

        protected override void OnInit()
        {
            base.OnInit();

            btnClose.OnClick(OnClickLockBack);
        }

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                provider.Set(cmd.datas);
                rewards.SetData(provider);
                moogleModel.PlayLoopMoogleAction(cmd.moogleConf, GUIMoogleModel.Action.Thanks, 0);
            }
            else
                Finish();
        }

        protected override void OnHide()
        {
            base.OnHide();
            moogleModel.OnHide();
        }
    }
}
