/*
 * Snapshots four hero attributes (physical attack, physical defence, HP and physical critical)
 * before and after some change, and reports whether and by how much they moved. The order of calls
 * is StartTrack, then StopTrack with the same uuid, then GetDiff. GetDiff reads the end values
 * that StopTrack fills, so it needs StopTrack to run first.
 */
namespace CALTAVIA.Game
{
    public class HeroAttrTracker
    {
        private readonly RealAttributeType[] attrType;
        private readonly double[] attrValueStart;
        private readonly double[] attrValueEnd;
        /// <summary>
        /// Uuid from the last StartTrack; StopTrack returns false for any other uuid.
        /// </summary>
        private long hero_Uuid = 0;//英雄Uuid，追踪

        public HeroAttrTracker()
        {
            attrType = new[]
            {
                RealAttributeType.REAL_PHYSIC_ATTACK,
                RealAttributeType.REAL_PHYSIC_DEFENCE,
                RealAttributeType.REAL_HP,
                RealAttributeType.REAL_PHYSIC_CRITICAL
            };

            attrValueStart = new double[attrType.Length];
            attrValueEnd = new double[attrType.Length];
        }

        public void StartTrack(long heroUuid)
        {
            hero_Uuid = heroUuid;

            var hero = CALTAVIA.Bean<CALTAVIA.HeroMan>.Instance.GetHeroFromUUID(heroUuid);
            // If the hero is not found, the uuid is still recorded, but the start values keep
            // whatever they held before.
            if (hero == null)
                return;
            for (int i = 0, t = attrType.Length; i < t; i++ )
            {
                var type = attrType[i];
                attrValueStart[i] = hero.GetAttributeValue(type);
            }
        }

        /// <summary>
        /// 属性改变
        /// </summary>
        /// <returns>属性是否有发生变化</returns>
        public bool StopTrack(long heroUuid)
        {
            if (hero_Uuid != heroUuid)
            {
                LogMan.Warning("Track hero attr not match,tracked hero:{0},stop tracked hero:{1}", hero_Uuid, heroUuid);
                return false;
            }

            var hero = CALTAVIA.Bean<CALTAVIA.HeroMan>.Instance.GetHeroFromUUID(heroUuid);
            if (hero == null)
                return false;
            
            var changed = false;
            for (int i = 0, t = attrType.Length; i < t; i++)
            {
                var type = attrType[i];
                attrValueEnd[i] = hero.GetAttributeValue(type);

                // Values are truncated to int before they are compared. For example, 100.2 to
                // 100.9 counts as unchanged, while 100.9 to 101.0 counts as changed.
                if ((int)attrValueStart[i] != (int)attrValueEnd[i])
                    changed = true;
            }

            return changed;
        }
       
        public TempDictionary<RealAttributeType, int> GetDiff()
        {
            var dict = TempDictionary<RealAttributeType, int>.Alloc(Singleton<RealAttributeTypeEqualityComparer>.Instance);
            for (int i = 0, t = attrType.Length; i < t; i++)
            {
                // The difference is truncated toward zero, so 10.0 to 12.7 gives 2, and zero
                // differences are left out. As a result, 100.9 to 101.0 is reported as changed by
                // StopTrack yet gives no entry here.
                var diff = (int)(attrValueEnd[i] - attrValueStart[i]);
                if (diff != 0)
                    dict[attrType[i]] = diff;
            }
            return dict;
        }
    }
}
