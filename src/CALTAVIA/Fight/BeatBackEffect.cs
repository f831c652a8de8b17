using System;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A timed knockback: over the effect's time the receiver is moved along Direction by the
    /// data's Distance, scaled by its BeatBackFactor and the damping BeatBackEffectData worked
    /// out, spread evenly over the ticks (the last tick is clamped to the time left).
    /// </summary>
    public class BeatBackEffect : Effect
    {
        public FFVector3 Direction;

        public override bool OnStateTick(float deltaTime)
        {
            Character character = _receiver as Character;
            BeatBackEffectData data = Data as BeatBackEffectData;
            if (character == null || data == null || !character.IsActive())
                return false;
            if (character.IsRooted())
                return false;
            if (EffectiveTime <= 0f)
                return false;

            float time = Math.Min(deltaTime, Math.Max(0f, EffectiveTime - CurrentTime));
            float distance = data.Distance * character.GetCharacterData().BeatBackFactor * data.RealDampingCoefficient * time / EffectiveTime;
            character.PhysicsMove(Direction * distance);
            return true;
        }

        public override void OnPreRecycle()
        {
            Direction = FFVector3.zero;
            base.OnPreRecycle();
        }
    }
}
