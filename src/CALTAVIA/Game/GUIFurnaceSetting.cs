/*
 * A furnace setting dialog whose command carries one of four Option values. On show it turns on
 * the toggle at that option's index. On close it returns the index of the first toggle that is on,
 * cast to Option.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFurnaceSetting:GUIWindow
    {
        /// <summary>
        /// Ordered to match Option: index 0 is OptionUnderWhite, through index 3,
        /// OptionUnderPurple.
        /// </summary>
        public UIToggle[] toggles;
        public class Cmd : CmdBase
        {
            public Option option;
            public Cmd(Option option) : base(CmdID.CmdFurnaceSetting)
            {
                this.option = option;
            }
        }

        public enum Option
        {
            OptionUnderWhite,

            OptionUnderGreen,

            OptionUnderBlue,

            OptionUnderPurple
        }

        Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            // The option's integer value indexes the toggles directly.
            toggles[(int)Command.option].value = true;
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelFurnaceSettingShow");
        }
        public override void OnClickLockBack( )
        {
            var len = toggles.Length;
            var i = 0;
            for (; i < len; i++)
            {
                if(toggles[i].value)
                {
                    break;
                }
            }
            // If no toggle is on, the loop ends with i equal to toggles.Length, and that value is
            // cast as is; four toggles all off give (Option)4.
            Finish((Option)i);
        }
    }
}
