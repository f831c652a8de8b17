/*
 * Two selectors pick one skill receiver from candidates passed in one at a time. Reset clears the
 * choice, CheckSelect is called for each candidate, and GetSelectedReceiver returns the best
 * candidate seen, or null if none was checked since the last Reset.
 */
using UnityEngine;
using Unique;

namespace CALTAVIA.Fight
{
    /// 带有选择条件的作为技能接收者的选择器。
    public class NearestSkillReceiverSelector : ISkillReceiverSelector
    {
        private float _nearestDistance = float.MaxValue;
        private ISkillReceiver _receiver;

        public void Reset()
        {
            this._nearestDistance = float.MaxValue;
            this._receiver = null;
        }

        public void CheckSelect(ISkillCaster caster, ISkillReceiver receiver)
        {
            // Squared distance orders candidates the same way as distance without a square root.
            // On a tie, the earlier candidate stays.
            float distance = (caster.GetActorPosition() - receiver.GetActorPosition()).sqrMagnitude;
            if (distance < this._nearestDistance)
            {
                this._nearestDistance = distance;
                this._receiver = receiver;
            }
        }

        public ISkillReceiver GetSelectedReceiver()
        {
            return this._receiver;
        }
    }

    /// 带有选择条件的作为技能接收者的选择器。
    public class MinAngleSkillReceiverSelector : ISkillReceiverSelector
    {
        public FFVector3 Direction { get; set; }

        private float _maxCos = -1f;
        private ISkillReceiver _receiver;

        public void Reset()
        {
            this._maxCos = -1f;
            this._receiver = null;
        }

        public void CheckSelect(ISkillCaster caster, ISkillReceiver receiver)
        {
            // The height difference is dropped so that only horizontal direction counts.
            FFVector3 delta = receiver.GetActorPosition() - caster.GetActorPosition();
            delta.y = 0f;
            delta.Normalize();

            // A larger dot product means a smaller angle to Direction. With a unit Direction, a
            // candidate directly behind scores -1 and never beats the starting value. Example with
            // Direction (0,0,1): a receiver 45 degrees off scores about 0.71 and beats one at 90
            // degrees, which scores 0.
            float cos = FFVector3.Dot(Direction, delta);
            if (cos > this._maxCos)
            {
                this._maxCos = cos;
                this._receiver = receiver;
            }
        }

        public ISkillReceiver GetSelectedReceiver()
        {
            return this._receiver;
        }

        public float GetMaxCos()
        {
            return _maxCos;
        }
    }
}
