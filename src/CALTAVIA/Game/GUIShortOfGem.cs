/*
 * Prompt window for running short of gems: its lottery button closes the window and jumps to the
 * gem lottery obtain way. This file also holds GUIGemInfoDetailAbstract, the description pane that
 * the gem detail panel fills with text.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIShortOfGem : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdShortOfGem)
            {
            }
        }
        public GameObject btnGotoLottery;
        public GameObject btnClose;
        protected override void OnInit()
        {
            base.OnInit();
            btnGotoLottery.OnClick(OnGotoLotteryClicked);
            btnClose.OnClick(OnCloseClick);
        }
        void OnGotoLotteryClicked()
        {
            Finish();
            JumpTool.JumpTo(ConfObtainWay.WayType.GEM_LOTTERY);
        }
        void OnCloseClick()
        {
            Finish();
        }
    }
    public class GUIGemInfoDetailAbstract : GUIView
    {
        public UILabel desc;
        public void SetData(string value)
        {
            desc.SetTextEx(value);
        }
    }
}
