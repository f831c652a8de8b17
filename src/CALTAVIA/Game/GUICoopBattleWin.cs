/*
 * Waits about five seconds of frame time after each show, then asks CoopBattleMan to spawn a new
 * world boss and finishes the window. OnShow restarts the counter, and every late update feeds it
 * Time.deltaTime until Increase reports the limit reached.
 */
using Client.Character;
using CALTAVIA.Unity;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICoopBattleWin : GUIWindow
    {
        #region 类型

        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCoopBattleWin) { }
        }

        #endregion

        #region 子物件

        /// <summary>
        /// 关闭界面的按钮
        /// </summary>
        public Collider btnClose;

        /// <summary>
        /// 阵营货币图标
        /// </summary>
        public UIUnifiedIcon iconFactionMoney;
        #endregion

        #region 成员

        #endregion

        #region 流程

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnShow()
        {
            timer.Reset();
        }

        Unique.Counter timer = new Unique.Counter(5.0f);

        protected override void _OnLateUpdate()
        {
            if (timer.Increase(Time.deltaTime))
            {
                Bean<CoopBattleMan>.Instance.SpawnNewWorldBoss();
                // The counter is reset before Finish, so it is already back at zero if the window
                // is shown again.
                timer.Reset();

                Finish(null, false);
            }
        }


        protected override void OnBeforeDestroy()
        {

        }

        void _Close()
        {
           
        }

        #endregion
    }
}
