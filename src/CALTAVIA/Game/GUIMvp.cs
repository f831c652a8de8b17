/*
 * Shows the end-of-fight MVP window and closes it by itself once a timer runs out, with the timer
 * counted in unscaled seconds. Because of this, slow motion in the fight does not stretch how long
 * the window stays on screen.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMvp : CALTAVIA.Unity.GUIWindow
    {
        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public readonly Anim.Config.AnimTemplate template;
            public readonly string parameter;

            public Cmd(Anim.Config.AnimTemplate template, string parameter)
                : base(CmdID.CmdBattleMvp)
            {
                this.template = template;
                this.parameter = parameter;
            }
        }

        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        Unique.Counter _autoCloseTimer = new Unique.Counter(2f);
        private Anim.AnimController controller;

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            gameObject.SetActiveEx(true);
            if (_autoCloseTimer.IsNotExceed())
            {
                // Dividing by timeScale gives unscaled time: with a timeScale of 0.5 and a
                // deltaTime of 0.01, the timer advances by 0.02. When timeScale is 0, the step is
                // 0, so the timer holds still.
                if (_autoCloseTimer.Increase(Time.timeScale > 0f ? Time.deltaTime/Time.timeScale : 0f))
                {
                    Finish();
                }
            }
        }

        protected override void OnShow()
        {
            // Every show replaces the 2-second value set at construction with the configured MVP
            // show time.
            _autoCloseTimer.Redefine(Config.fight.ui.fightEndMvpShowTime);
        }
    }
}
