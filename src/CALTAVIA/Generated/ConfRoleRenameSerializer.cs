using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for rename settings: a cost array, then the rename count.
    /// </summary>
    public class ConfRoleRenameSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleRename)o);
        }

        /// <summary>
        /// Returns null on a false flag. The costs array is decoded by its own serializer before
        /// rename_count is read.
        /// </summary>
        public static ConfRoleRename Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleRename();
            d.costs = ArrayConfCostSerializer.Read(o);
            d.rename_count = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes a false flag alone for null, otherwise costs then rename_count.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleRename d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfCostSerializer.Write(o, d.costs);
            o.Write(d.rename_count);
        }
    }
}
