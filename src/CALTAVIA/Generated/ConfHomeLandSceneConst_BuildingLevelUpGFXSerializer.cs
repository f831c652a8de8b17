/*
 * Converts one building level-up effect entry to and from a binary stream. An entry is a bool
 * presence flag, then the effect path string, then the building type as a 4-byte int. Read, Write
 * and LuaWrite all use this order, and the interface members forward to the static methods after
 * casting.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated{
    public class ConfHomeLandSceneConst_BuildingLevelUpGFXSerializer:IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandSceneConst.BuildingLevelUpGFX d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            StringSerializer.LuaWrite(o, d.gfxPath);
            // The enum is stored as its int value, so renumbering HomeLandBuildingType members
            // changes which type a stored entry reads back as.
            o.Write((int)d.type);
        }
        /// <summary>
        /// Null means no field metadata is provided for this entry type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHomeLandSceneConst.BuildingLevelUpGFX)o);
        }
        public static ConfHomeLandSceneConst.BuildingLevelUpGFX Read(BinaryReader o)
        {
            // A false flag ends the read with null, after consuming only that one byte.
            if(!o.ReadBoolean())
                return null;
            ConfHomeLandSceneConst.BuildingLevelUpGFX d = new ConfHomeLandSceneConst.BuildingLevelUpGFX();
            d.gfxPath = StringSerializer.Read(o);
            // The cast back to HomeLandBuildingType accepts any int, including values with no
            // named member.
            d.type = (HomeLandBuildingType)o.ReadInt32();

            return d;
        }
        public static void Write(BinaryWriter o, ConfHomeLandSceneConst.BuildingLevelUpGFX d)
        {
            o.Write(d != null);
            // For a null entry only the false flag is written.
            if (d == null)
                return;

            StringSerializer.Write(o, d.gfxPath);
            o.Write((int)d.type);
        }
    }
}
