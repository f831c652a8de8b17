/*
 * Shows the current dungeon's name as a fight starts and hides the dynamic info panel for the
 * animation. After startUIShowTime of stage time it closes itself and fires FightRealStart. In the
 * first dungeon the event waits until a tutorial tip window finishes.
 */
using Client;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightStart : GUIWindow
    {
        public UILabel lblName;

        /// <summary>
        /// float.MaxValue means no hide is pending; it is restored after firing, so the close path
        /// runs once.
        /// </summary>
        private float _hideTime = float.MaxValue;

        protected override void OnShow()
        {
            var conf = Config.Get<ConfDungeon>(CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID);

            if (conf != null)
            {
                lblName.SetTextEx(Locale.L(conf.name));
            }

            _hideTime = CALTAVIA.Fight.StageManager.Instance.time + Config.fight.ui.startUIShowTime;

            Bean<UIMan>.Instance.UpdateCmd<GUIFightDynamicInfo.Cmd>(cmd =>
            {
                cmd.HideForAnimation();
            });
        }

        protected override void OnHide()
        {
        }

        /// <summary>
        /// Example: shown at stage time 3 with startUIShowTime 2, it closes on the first late
        /// update after time 5.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            if (CALTAVIA.Fight.StageManager.Instance.time > _hideTime)
            {
                _hideTime = float.MaxValue;
                Finish(null, false);

                int dungeonId = CALTAVIA.Fight.StageManager.Instance.CurrentDungeonID;

                if (Config.rolecreateprocess.IsFirstDungeon(dungeonId))
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIFightTutorialTip.Cmd(), new UINodeEventListener
                    {
                        onNodeFinish = _FireFightRealStartEvent
                    });
                }

                else
                {
                    _FireFightRealStartEvent();
                }
            }
        }

        /// <summary>
        /// The optional parameter lets this method serve as the tutorial tip's finish callback. The
        /// event fires only while the game state machine is in Battle.
        /// </summary>
        void _FireFightRealStartEvent(UINodeEvent evt = null)
        {
            if (Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Battle)
            {
                Singleton<Client.StageEventManager>.Instance.FireEvent(Metadata.StageEventType.FightRealStart, Client.StageEventManager.Usage.Immediate);
            }
        }
        
        #region Command
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFightStart)
            {
            }
        }
        #endregion
    }
}
