/*
 * Plain component that holds a click type, an index and a cached particle system, with no
 * behavior.
 */
using UnityEngine;
namespace CALTAVIA.Game
{
    public class TowerItemClickAvailableBall : MonoBehaviour
    {
        public ETowerItemClickAvailableBallType clickType;
        public int index;
        public ParticleSystem cachedParticle;
    }
}
