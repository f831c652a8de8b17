using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the roll-message timing constants: four ints.
    /// </summary>
    public class ConfRollMessageConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRollMessageConst)o);
        }

        /// <summary>
        /// Returns null on a false flag, otherwise exactly sixteen bytes. All four fields are ints,
        /// so a reordering reads wrong values with no error.
        /// </summary>
        public static ConfRollMessageConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRollMessageConst();
            d.delayTimeOut = o.ReadInt32();
            d.realTimeOut = o.ReadInt32();
            d.specialStayTime = o.ReadInt32();
            d.urgentStayTime = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes a false flag only for null. The field order must match Read.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRollMessageConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.delayTimeOut);
            o.Write(d.realTimeOut);
            o.Write(d.specialStayTime);
            o.Write(d.urgentStayTime);
        }
    }
}
