/*
 * Converts a ConfItemGemLevelUpCost between object and bytes. It writes a presence flag, then
 * gem_qualification and levelup_exp_cost, each a four-byte integer. A present record takes nine
 * bytes and a null one takes one.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemLevelUpCostSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGemLevelUpCost)o); }
        public static ConfItemGemLevelUpCost Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGemLevelUpCost d = new ConfItemGemLevelUpCost();
            d.gem_qualification = (Int32)o.ReadInt32();
            d.levelup_exp_cost = (Int32)o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGemLevelUpCost d)
        {
            // Writing the flag before the null check lets Read tell a null record apart from one
            // whose two integers are zero.
            o.Write(d != null);
            if (d == null) return;
            o.Write((Int32)d.gem_qualification);
            o.Write((Int32)d.levelup_exp_cost);
        }
    }
}
