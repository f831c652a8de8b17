/*
 * Serializes ConfHeroPotentialSlotUnlockCondition arrays by wrapping the per-element
 * ConfHeroPotentialSlotUnlockConditionSerializer in a frame of a presence flag and an Int32 count.
 * Read mirrors Write field for field, and LuaWrite shares the frame but swaps in the element
 * LuaWrite. Callers reach the instance path through IConfigSerializer, whose members forward to
 * the static methods.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroPotentialSlotUnlockConditionSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o,ConfHeroPotentialSlotUnlockCondition[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialSlotUnlockConditionSerializer.LuaWrite(o,d[i]);
            }
        }
        /// <summary>
        /// No ConfigFieldInfo entries are provided; the property returns null.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroPotentialSlotUnlockCondition[])o); }
        public static ConfHeroPotentialSlotUnlockCondition[] Read(System.IO.BinaryReader o) {
            // A false flag returns null before any count is read.
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialSlotUnlockCondition[] rd = null;
            int len = o.ReadInt32();
            // A negative stored count makes this allocation throw OverflowException.
            rd = new ConfHeroPotentialSlotUnlockCondition[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroPotentialSlotUnlockConditionSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroPotentialSlotUnlockCondition[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialSlotUnlockConditionSerializer.Write(o,d[i]);
            }
        }
    }
}
