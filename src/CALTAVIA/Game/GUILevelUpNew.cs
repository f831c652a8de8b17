/*
 * Level-up window fed by a Cmd that carries the old and new level, spirit and stamina. Each
 * refresh writes these values to the before and after labels and looks up the spirit cap for both
 * levels. It then fills the feature icons from the new level's level-up config and restarts the
 * rotation tweens and particle effect. The label and icon steps return early when no command is
 * set, so those views keep their earlier content.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUILevelUpNew : CALTAVIA.Unity.GUIWindow
    {
        #region Data Structure

        /// <summary>
        /// Payload supplied by whoever opens the window. Its values are shown exactly as given.
        /// </summary>
        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public int oldLevel;
            public int newLevel;
            public int oldSpirit;
            public int newSpirit;
            public int oldStamina;
            public int newStamina;
            public Cmd() : base(CmdID.CmdLevelUpNew) { }
        }

        public Cmd Command { get { return GetCmd<Cmd>(); } }

        #endregion Data Structure

        public UILabel level_label;
        public UILabel level_now_label;
        public UILabel level_old_label;
        public UILabel spirit_now_label;
        public UILabel spirit_old_label;
        public UILabel spirit_max_now_label;
        public UILabel spirit_max_old_label;
        public UILabel stamina_now_label;
        public UILabel stamina_old_label;

        public GUILevelUpFunctionIcon[] icon;
        public TweenRotation[] tweens;

        public UIParticleController particle;

        #region Before

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        private void InitView()
        {

        }

        private void InitEventHandler()
        {
        }

        #endregion

        #region After

        /// <summary>
        /// Runs labels, then feature icons, then the animation, so the tweens and particles restart
        /// on every refresh.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            OnRefreshInfo();
            OnRefreshFunction();
            OnShowAnimation();
        }

        /// <summary>
        /// Null tween entries are skipped. Each remaining tween is rewound before playing forward,
        /// so it restarts rather than resuming from where it ended.
        /// </summary>
        private void OnShowAnimation()
        {
            for (int i = 0; i < tweens.Length; ++i)
            {
                if (tweens[i] != null)
                {
                    tweens[i].ResetToBeginning();
                    tweens[i].PlayForward();
                }
            }

            particle.Replay();
        }

        private void OnRefreshInfo()
        {
            var cmd = GetCmd<Cmd>();

            if (cmd == null)
                return;
            level_label.SetTextEx(cmd.newLevel);
            level_now_label.SetTextEx(cmd.newLevel);
            level_old_label.SetTextEx(cmd.oldLevel);
            spirit_now_label.SetTextEx(cmd.newSpirit);
            spirit_old_label.SetTextEx(cmd.oldSpirit);
            stamina_now_label.SetTextEx(cmd.newStamina);
            stamina_old_label.SetTextEx(cmd.oldStamina);
            spirit_max_old_label.SetTextEx(GetSpiritMax(cmd.oldLevel));
            spirit_max_now_label.SetTextEx(GetSpiritMax(cmd.newLevel));
        }

        /// <summary>
        /// Scans every ConfRoleLevelExp entry and returns spirit_max from the first one whose level
        /// matches. A level with no entry yields 0, which is then shown as the cap.
        /// </summary>
        private int GetSpiritMax(int level)
        {
            var iter = Config.ReadFullDict<ConfRoleLevelExp>().Values.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.level == level)
                    return iter.Current.spirit_max;
            }

            return 0;
        }

        /// <summary>
        /// Module i of the new level's ConfLevelUp goes to icon slot i, so the icon array must hold
        /// at least as many slots as the config lists. Slots beyond the module count keep their
        /// previous state, and a level without config changes no icon.
        /// </summary>
        private void OnRefreshFunction()
        {
            var cmd = GetCmd<Cmd>();

            if (cmd == null)
                return;

            var conf = Config.Get<ConfLevelUp>(cmd.newLevel);
            if (conf != null)
            {
                var arr = conf.modules;
                for (int i = 0; i < arr.Length; ++i)
                    icon[i].SetData(arr[i]);
            }
        }

        #endregion
    }
}
