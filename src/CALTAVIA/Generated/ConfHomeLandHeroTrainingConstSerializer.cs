/*
 * Writes a hero-training constant record via LuaWrite as a presence flag followed by max_slot, or
 * only the flag when the record is null.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandHeroTrainingConstSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandHeroTrainingConst d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            o.Write(d.max_slot);
        }
    }
}
