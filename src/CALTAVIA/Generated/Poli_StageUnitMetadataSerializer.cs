/*
 * Encodes any StageUnitMetadata object as one of several concrete classes. Each record is a
 * presence byte, then an int32 tag naming the runtime class, then the body written by that class's
 * own serializer. Read and Write use the same table, running from 0 for the base StageUnitMetadata
 * to 8 for WormholeUnitMetadata. The reader picks the body decoder from the tag alone, so the two
 * methods must stay in step. The interface members cast to and from object and forward to the
 * static methods, which other serializers can also call directly for nested fields.
 */
using System;
using System.IO;

namespace CALTAVIA.Generated
{
    public class Poli_StageUnitMetadataSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null because this class describes no fields of its own; it only dispatches to
        /// the serializers of the concrete classes.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// The cast throws InvalidCastException before anything is written if the object is not a
        /// StageUnitMetadata. A null passes the cast and is stored as a single false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.StageUnitMetadata)o);
        }

        public static Metadata.StageUnitMetadata Read(BinaryReader o)
        {
            // Reads the one-byte flag that Write emits first. False means the stored value was
            // null and no tag or body follows it.
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            Metadata.StageUnitMetadata d = null;
            // BinaryReader reads the tag as four little-endian bytes. For example, a
            // CameraAreaUnitMetadata record starts with 01 02 00 00 00 before its body.
            int type = o.ReadInt32();
            switch (type)
            {
                case 0:
                    d = StageUnitMetadataSerializer.Read(o);
                    break;
                case 1:
                    d = AreaUnitMetadataSerializer.Read(o);
                    break;
                case 2:
                    d = CameraAreaUnitMetadataSerializer.Read(o);
                    break;
                case 3:
                    d = GadgetMetadataSerializer.Read(o);
                    break;
                case 4:
                    d = MonsterBirthPointMetadataSerializer.Read(o);
                    break;
                case 5:
                    d = MonsterGroupBirthPointMetadataSerializer.Read(o);
                    break;
                case 6:
                    d = NormalMonsterMetadataSerializer.Read(o);
                    break;
                case 7:
                    d = VehicleUnitMetaDataSerializer.Read(o);
                    break;
                case 8:
                    d = WormholeUnitMetadataSerializer.Read(o);
                    break;
                // Any tag outside 0 to 8 throws here, leaving the reader just past the tag, so the
                // rest of the stream cannot be decoded from this point.
                default:
                    throw new System.NotImplementedException("type: " + type);
            }
            return d;

        }


        public static void Write(BinaryWriter o, Metadata.StageUnitMetadata d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            // The match uses exact runtime type equality, not an "is" test. A subclass of a listed
            // class that is not itself listed falls through to the throw, and the order of the
            // branches never changes the tag chosen.
            Type type = d.GetType();
            if (type == typeof(Metadata.StageUnitMetadata))
            {
                // This branch is taken only for an instance of exactly the base class.
                o.Write((int)0);
                StageUnitMetadataSerializer.Write (o, d);
            }
            else if (type == typeof(Metadata.AreaUnitMetadata))
            {
                o.Write((int)1);
                AreaUnitMetadataSerializer.Write (o, d as Metadata.AreaUnitMetadata);
            }
            else if (type == typeof(Metadata.CameraAreaUnitMetadata))
            {
                o.Write((int)2);
                CameraAreaUnitMetadataSerializer.Write (o, d as Metadata.CameraAreaUnitMetadata);
            }
            else if (type == typeof(Metadata.GadgetMetadata))
            {
                o.Write((int)3);
                GadgetMetadataSerializer.Write (o, d as Metadata.GadgetMetadata);
            }
            else if (type == typeof(Metadata.MonsterBirthPointMetadata))
            {
                o.Write((int)4);
                MonsterBirthPointMetadataSerializer.Write (o, d as Metadata.MonsterBirthPointMetadata);
            }
            else if (type == typeof(Metadata.MonsterGroupBirthPointMetadata))
            {
                o.Write((int)5);
                MonsterGroupBirthPointMetadataSerializer.Write (o, d as Metadata.MonsterGroupBirthPointMetadata);
            }
            else if (type == typeof(Metadata.NormalMonsterMetadata))
            {
                o.Write((int)6);
                NormalMonsterMetadataSerializer.Write (o, d as Metadata.NormalMonsterMetadata);
            }
            else if (type == typeof(Metadata.VehicleUnitMetaData))
            {
                o.Write((int)7);
                VehicleUnitMetaDataSerializer.Write (o, d as Metadata.VehicleUnitMetaData);
            }
            else if (type == typeof(Metadata.WormholeUnitMetadata))
            {
                o.Write((int)8);
                WormholeUnitMetadataSerializer.Write (o, d as Metadata.WormholeUnitMetadata);
            }
             else
            {
                // The true presence byte is already in the stream when this throws, so a caller
                // that catches the exception is left with a partial record.
                throw new System.NotImplementedException(type.Name);
            }

        }
    }
}
