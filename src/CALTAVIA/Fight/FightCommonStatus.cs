/*
 * Holds per-fight flags (dungeon id, PVP, stripped) as a singleton and routes random draws and
 * seeds by RandomStatus. Record and Verify each own a separate generator, so seeding or drawing
 * from one never advances the other. Any other status draws from FightRandomMan instead.
 */
using UnityEngine;

namespace CALTAVIA.Fight
{
    public class FightCommonStatus : Singleton<FightCommonStatus>
    {
        public int DungeonId { get; set; }

        public bool IsPVP { get; set; }

        public bool IsStripped { get; set; }

        public float RandomSingle(RandomStatus status)
        {
            if (status == RandomStatus.Record)
            {
                return recordRandom.RandSingle();
            }
            else if (status == RandomStatus.Verify)
            {
                return verifyRandom.RandSingle();
            }

            return FightRandomMan.Instance.RandomSingle();
        }

        public int GetSeed(RandomStatus status)
        {
            if (status == RandomStatus.Record)
            {
                return recordRandom.GetSeed();
            }
            else if (status == RandomStatus.Verify)
            {
                return verifyRandom.GetSeed();
            }

            // Statuses other than Record and Verify have no generator here, so they report seed 0.
            return 0;
        }

        public void SetSeed(RandomStatus status, int seed)
        {
            if (status == RandomStatus.Record)
            {
                recordRandom.SetSeed(seed);
            }
            if (status == RandomStatus.Verify)
            {
                verifyRandom.SetSeed(seed);
            }
        }

        IRandomCore recordRandom = new GLibcRandomCore();
        IRandomCore verifyRandom = new GLibcRandomCore();
    }
}
