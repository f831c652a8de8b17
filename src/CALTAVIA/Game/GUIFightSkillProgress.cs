/*
 * Progress bar for a timed skill that follows a target bone. Its fill is measured with
 * StageManager's clock from the moment Show is called.
 */
namespace CALTAVIA.Game
{
    using Anim.Config;
    using CALTAVIA.Fight;
    using CALTAVIA.Unity;
    using Unique;
    using UnityEngine;

    public class GUIFightSkillProgress : MonoBehaviour
    {
        public GUIFightFollow2D follower;
        public UISprite spBg;
        public UISlider sldProgress;
        public UILabel lbDesc;
        private float startTime = 0f;
        private float totalTime = 0f;

        public void Show(ITransformObject target, Anim.Config.Vector3 offset, string desc, float time, string bone)
        {
            this.sldProgress.value = 0f;
            if (ExtendedString.IsNullOrEmpty(desc))
            {
                this.lbDesc.SetActiveEx(false);
            }
            else
            {
                this.lbDesc.SetActiveEx(true);
                this.lbDesc.SetLocalTextEx(desc);
            }
            this.startTime = StageManager.Instance.time;
            this.totalTime = time;
            this.follower.InitWithBone(target, (UnityEngine.Vector3) offset, bone);
        }

        public bool Tick(float deltaTime)
        {
            this.follower.Tick();
            // A zero total shows a full bar at once instead of dividing by zero.
            if (ExtendedFloat.IsZero(this.totalTime))
            {
                this.sldProgress.value = 1f;
            }
            else
            {
                // A bar that started at 10 with a total of 4 shows 0.25 at stage time 11.
                this.sldProgress.value = (StageManager.Instance.time - this.startTime) / this.totalTime;
            }
            // Returns true once stage time has passed the start time plus the total.
            return (StageManager.Instance.time > (this.startTime + this.totalTime));
        }

        public void Reset()
        {
            this.follower.Destroy();
        }
    }
}
