/*
 * Writes a pet-training constant record via LuaWrite as a presence flag plus max_slot, or only the
 * flag when the record is null.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandPetTrainingConstSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandPetTrainingConst d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            o.Write(d.max_slot);
        }
    }
}
