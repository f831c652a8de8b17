/*
 * Shows a skill-interrupted marker that follows a battle unit at its damage-number height. Init
 * activates it and starts a counter set to the configured show time. Tick moves it and returns the
 * counter's Increase result, which the owner can use to decide when to call Destroy. Destroy
 * clears the follower and hides the marker.
 */
namespace CALTAVIA.Game
{
    using Client.StageUnits;
    using CALTAVIA.Unity;
    using Unique;
    using UnityEngine;

    public class GUIFightSkillInterruptedText : MonoBehaviour
    {
        private TransformFollower2D _follower = new TransformFollower2D();
        private Counter _counter = new Counter(float.PositiveInfinity);

        public void Init(BattleStageUnit target)
        {
            base.gameObject.SetActiveEx(true);
            this._follower.Init(base.gameObject.transform, target.GetTransformObject(), (target.Character.GetCharacterData().DamageNumShowHeight * Vector3.up), true, 1f, 0.5f);
            this._counter.Redefine(Config.fight.ui.skillInterruptedShowTime);
        }

        public bool Tick(float deltaTime)
        {
            this._follower.LateTick();
            return this._counter.Increase(deltaTime);
        }

        public void Destroy()
        {
            this._follower.Clear();
            base.gameObject.SetActiveEx(false);
        }
    }
}
