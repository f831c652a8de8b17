using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A character cast an active skill (fired as StageEventType.CastSkill). Pooled like the other
    /// stage events; Dispose hands it back.
    /// </summary>
    public sealed class CastSkillEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<CastSkillEvent> _pool = new Pool<CastSkillEvent>(() => new CastSkillEvent());

        public int CasterID { get; private set; }
        public int ReceiverID { get; private set; }
        public Skill Skill { get; private set; }

        private CastSkillEvent() : base(Metadata.StageEventType.CastSkill)
        {
        }

        public static CastSkillEvent Create(int casterID, int receiverID, Skill skill)
        {
            var e = _pool.Spawn();
            e.CasterID = casterID;
            e.ReceiverID = receiverID;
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
