/*
 * Writes and reads a RandomSelectSkillDescriptor as a presence byte, a CustomizeList flag, a list
 * of int32 skill IDs, a layer int32, and a useLuaImpl flag. The ID list is handled by
 * ListInt32Serializer, which carries its own length, so the fields after it are found only by
 * reading the list in full.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class RandomSelectSkillDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.RandomSelectSkillDescriptor)o);
        }

        public static Metadata.RandomSelectSkillDescriptor Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Fields are read in Write's order, because none of them is named in the stream.
            Metadata.RandomSelectSkillDescriptor d = new Metadata.RandomSelectSkillDescriptor();
            d.CustomizeList = o.ReadBoolean();
            // The list is decoded even when CustomizeList is false, since Write always writes it
            // whether the flag is set or not.
            d.CustomizeSkillIDs = ListInt32Serializer.Read(o);
            d.layer = o.ReadInt32();
            d.useLuaImpl = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.RandomSelectSkillDescriptor d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Same order as Read: CustomizeList, the ID list, layer, useLuaImpl.
            o.Write(d.CustomizeList);
            ListInt32Serializer.Write(o, d.CustomizeSkillIDs);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
        }
    }
}
