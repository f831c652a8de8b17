using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A passive (or halo) skill was triggered (fired as StageEventType.PassiveSkillTriggered).
    /// CasterID is the ID the trigger is tagged with. Pooled; Dispose hands it back.
    /// </summary>
    public sealed class PassiveSkillEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<PassiveSkillEvent> _pool = new Pool<PassiveSkillEvent>(() => new PassiveSkillEvent());

        public int CasterID { get; private set; }
        public HaloSkill Skill { get; private set; }

        private PassiveSkillEvent() : base(Metadata.StageEventType.PassiveSkillTriggered)
        {
        }

        public static PassiveSkillEvent Create(int casterID, HaloSkill skill)
        {
            var e = _pool.Spawn();
            e.CasterID = casterID;
            e.Skill = skill;
            return e;
        }

        public void OnPreRecycle()
        {
            Skill = null;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
