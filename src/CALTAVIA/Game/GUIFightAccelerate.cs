/*
 * Cycles the battle speed through configured steps and stores the chosen step index on
 * StageManager. Each step value is a percentage divided by 100 into the time scale, and every step
 * past the first needs its module unlocked. The control shows only when there are at least two
 * steps and the stage allows acceleration. The time scale returns to 1 on disable, on Destroy and
 * when the control is not shown.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GUIFightAccelerate : MonoBehaviour
    {
        public UILabel lbSpeed;
        public Collider btnSpeed;
        public GameObject goLock;
        public GameObject goLockTips;
        public UILabel lbLockInfo;

        /// <summary>
        /// Speed steps in percent, so 200 becomes a time scale of 2.0.
        /// </summary>
        private float[] _speed;
        public void Init()
        {
            _speed = Config.fight.arena.speed;
            if (_speed != null && _speed.Length > 1 && StageManager.Instance.IsCanAccelerate())
            {
                gameObject.SetActiveEx(true);
                goLockTips.SetActiveEx(false);
                goLockTips.SetActiveEx(false);

                goLock.SetActiveEx(false);

                btnSpeed.OnClick(_OnAccelerate);

                // A stored step that is still unlocked is reapplied, and a locked one falls back
                // to step 0 at normal speed.
                if (_IsOpen())
                {
                    _UpdateSpeed();
                }
                else
                {
                    StageManager.Instance.CurrentAccelerateIndex = 0;
                    Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(1.0f);
                }
            }
            else
            {
                gameObject.SetActiveEx(false);
                Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(1.0f);
            }
        }

        public void Destroy()
        {
            Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(1.0f);
        }
        private void _OnAccelerate()
        {
            int calIndex = StageManager.Instance.CurrentAccelerateIndex + 1;

            // For example, with 3 steps, clicking at step 2 wraps to step 0.
            if (calIndex >= _speed.Length)
                calIndex = 0;

            // A locked step shows its unlock prompt and drops to step 0 instead of skipping ahead
            // to a later step.
            if (!_IsOpen(calIndex))
            {
                string hint = _NotOpenMessage(calIndex);
                UIUtils.ShowSystemErrorMessage(hint);
                calIndex = 0;
            }

            StageManager.Instance.CurrentAccelerateIndex = calIndex;
            _UpdateSpeed();
        }

        private void _UpdateSpeed()
        {
            if (_speed == null)
                return;

            // The label shows the step number plus 1, not the configured multiplier, so step 1
            // reads "x2" whatever speed[1] holds.
            lbSpeed.SetTextEx( string.Format("x{0}", StageManager.Instance.CurrentAccelerateIndex + 1));
            Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(_speed[StageManager.Instance.CurrentAccelerateIndex] / 100);
        }

        private bool _IsOpen()
        {
            return _IsOpen(StageManager.Instance.CurrentAccelerateIndex);
        }

        private bool _IsOpen(int index)
        {
            if (index == 0)
                return true;

            // Steps map to consecutive ModuleName values: step 1 to battle_speed_2x, step 2 to the
            // next enum value, and so on.
            ModuleName name = (ModuleName)((int)ModuleName.battle_speed_2x + index - 1);
            return Bean<ModuleMan>.Instance.IsModuleUnlocked(name);
        }

        private string _NotOpenMessage(int index)
        {
            if (index == 0)
                return "";

            ModuleName name = (ModuleName)((int)ModuleName.battle_speed_2x + index - 1);
            return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(name);
        }

        void OnDisable()
        {
            // Disabling the object restores normal speed, and OnEnable reapplies the stored step
            // once Init has loaded the step list.
            Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(1.0f);
        }

        void OnEnable()
        {
            _UpdateSpeed();
        }
    }
}
