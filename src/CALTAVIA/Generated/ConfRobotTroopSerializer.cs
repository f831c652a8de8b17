/*
 * Converts a ConfRobotTroop to and from binary. The format is a presence flag, then its fields in
 * a fixed order, mixing 32-bit ints, int arrays through ArrayInt32Serializer, the
 * mainHeroPassiveSkills list through ListInt32Serializer, and two arrays of partner records
 * through ArrayConfRobotPartnerDataSerializer.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRobotTroopSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRobotTroop)o);
        }

        public static ConfRobotTroop Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRobotTroop FACTORY = new ConfRobotTroop();
            // Only assistHeroId starts at a fixed offset, 1 byte into a present record. Every
            // later field depends on the lengths of the collections before it, so Read and Write
            // must list all eight fields in the same order.
            FACTORY.assistHeroId = ArrayInt32Serializer.Read(o);
            FACTORY.eidolonIds = ArrayInt32Serializer.Read(o);
            FACTORY.id = o.ReadInt32();
            FACTORY.mainHeroCareerIds = ArrayInt32Serializer.Read(o);
            FACTORY.mainHeroFightIndex = o.ReadInt32();
            FACTORY.mainHeroPassiveSkills = ListInt32Serializer.Read(o);
            FACTORY.partnerHeroDatas = ArrayConfRobotPartnerDataSerializer.Read(o);
            // partnerHeroDatas and topArenaOtherHeros share an element serializer, so swapping
            // these two lines would still read without error but would put each array in the
            // other's field.
            FACTORY.topArenaOtherHeros = ArrayConfRobotPartnerDataSerializer.Read(o);
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRobotTroop d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayInt32Serializer.Write(o, d.assistHeroId);
            ArrayInt32Serializer.Write(o, d.eidolonIds);
            o.Write(d.id);
            ArrayInt32Serializer.Write(o, d.mainHeroCareerIds);
            o.Write(d.mainHeroFightIndex);
            ListInt32Serializer.Write(o, d.mainHeroPassiveSkills);
            ArrayConfRobotPartnerDataSerializer.Write(o, d.partnerHeroDatas);
            ArrayConfRobotPartnerDataSerializer.Write(o, d.topArenaOtherHeros);
        }
    }
}
