/*
 * Serializes ConfHeroPotentialSlotUnlockCondition records as a presence flag plus count, type and
 * value, each 4 bytes, for 13 bytes per present record. LuaWrite and Write produce the same bytes,
 * and both write the HeroPotentialSlotUnlockConditionType enum through an int cast.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialSlotUnlockConditionSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialSlotUnlockCondition d)
        {
			o.Write(d != null);
            if (d == null) return;
            o.Write(d.count);
            o.Write((int)d.type);
            o.Write(d.value);
        }


        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroPotentialSlotUnlockCondition)o);
        }

        public static ConfHeroPotentialSlotUnlockCondition Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialSlotUnlockCondition t = new ConfHeroPotentialSlotUnlockCondition();
            t.count = o.ReadInt32();
            // The cast from Int32 to the enum accepts any number, so a value with no declared
            // member still loads. The int casts in the writers keep this field at the 4 bytes read
            // here.
            t.type = (HeroPotentialSlotUnlockConditionType)o.ReadInt32();
            t.value = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialSlotUnlockCondition d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.count);
            o.Write((int)d.type);
            o.Write(d.value);
        }
    }
}
