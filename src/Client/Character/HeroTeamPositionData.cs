/*
 * Holds a distance band and an angle band, both reset to zero by Clear, from which callers draw
 * random values through the fight random manager, take midpoints, or test whether a distance lies
 * strictly inside the band.
 */
using CALTAVIA.Fight;

namespace Client.Character
{
    public class HeroTeamPositionData
    {
        private float minDistance;
        private float maxDistance;
        private float minAngel;
        private float maxAngel;
        public void Clear()
        {
            minDistance = 0;
            maxDistance = 0;
            minAngel = 0;
            maxAngel = 0;
        }

        public void SetDistance(float min, float max)
        {
            this.minDistance = min;
            this.maxDistance = max;
        }
        public void SetAngel(float min, float max)
        {
            this.minAngel = min;
            this.maxAngel = max;
        }

        public float GetRandomDistance()
        {
            return CALTAVIA.Singleton<FightRandomMan>.Instance.RandomSingleRange(minDistance, maxDistance);
        }
        public float GetRandomAngel()
        {
            return CALTAVIA.Singleton<FightRandomMan>.Instance.RandomSingleRange(minAngel, maxAngel);
        }
        public float GetMiddleDistance()
        {
            return (minDistance + maxDistance) * 0.5f;
        }
        public float GetMiddleAngel()
        {
            return (minAngel + maxAngel) * 0.5f;
        }
        public bool DistanceInRange(float distance)
        {
            // Both bounds are exclusive: with min 2 and max 5, the distances 2 and 5 fail and 3
            // passes.
            if (distance < maxDistance && distance > minDistance)
                return true;
            return false;
        }
    }
}
