/*
 * Holds the ordered anchor transforms of one star map pattern; GetLocation returns the anchor for
 * an index, or null when the array is missing or the index is out of range.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonStarMapPattern : CALTAVIA.Unity.GUIView
    {
        [SerializeField] private Transform[] locations;

        public Transform GetLocation(int ordinal)
        {
            if (locations == null) return null;
            if (ordinal < 0 || ordinal >= locations.Length) return null;
            return locations[ordinal];
        }
    }
}
