/*
 * Keeps a shared list of sub-casters built through EffectFactory, ticks the ones that are running,
 * and hands each back to the factory once it reports that it has disappeared. CreateCaster tracks
 * the new object only when the factory result is a SubCaster, and sets its Watch flag before
 * adding it. Tick gathers finished casters in a second list and removes them after the loop, so
 * the list being walked is not changed mid-pass. DestroyAllCaster, which Dispose also calls,
 * recycles every tracked caster at once and empties the list.
 */
namespace CALTAVIA.Fight
{
    using System.Collections.Generic;
    using Unique;

    public class SubCasterManager : ITickable, System.IDisposable
    {
        /// <summary>
        /// Shared instance that callers reach the manager through.
        /// </summary>
        public static readonly SubCasterManager Instance = new SubCasterManager();

        private readonly List<SubCaster> casters = new List<SubCaster>(128);
        private readonly List<SubCaster> castersRemove = new List<SubCaster>(128);

        public List<SubCaster> Casters
        {
            get { return this.casters; }
        }

        #region ITickable 成员

        public void Dispose()
        {
            this.DestroyAllCaster();
        }

        /// <summary>
        /// Returns null when the factory result does not cast to SubCaster, and in that case
        /// nothing is added to the list.
        /// </summary>
        public SubCaster CreateCaster(SubCasterEffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            var s = EffectFactory.Create(data, skill, caster, receiver, true) as SubCaster;
            if (s != null)
            {
                s.Watch = watch;
                this.casters.Add(s);
            }

            return s;
        }

        public void DestroyAllCaster()
        {
            this.castersRemove.Clear();
            for (var i = 0; i < this.casters.Count; i++)
            {
                EffectFactory.Recycle(this.casters[i]);
            }

            this.casters.Clear();
        }

        public void Tick(float deltaTime)
        {
            this.castersRemove.Clear();
            for (var i = 0; i < this.casters.Count; i++)
            {
                var caster = this.casters[i];
                // Casters that are not ticking are skipped, so they stay in the list and are not
                // recycled here, even if they have disappeared.
                if (caster.IsTicking())
                {
                    caster.Tick(deltaTime);
                    if (caster.IsDisapper())
                    {
                        // Recycled at once but removed only after the loop, which keeps index i
                        // pointing at the right element for the rest of the pass.
                        EffectFactory.Recycle(caster);
                        this.castersRemove.Add(caster);
                    }
                }
            }

            for (var i = 0; i < this.castersRemove.Count; i++)
            {
                this.casters.Remove(this.castersRemove[i]);
            }
        }

        public void OnDrawGizmos()
        {
            for (var i = 0; i < this.casters.Count; i++)
            {
                var caster = this.casters[i];
                if (!caster.IsDisapper())
                {
                    caster.OnDrawGizmos();
                }
            }
        }

        #endregion ITickable 成员
    }
}
