/*
 * Round-trips an editable event value base using only its presence flag. No fields are written, so
 * reading a true flag gives a freshly constructed default instance.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class EditableEventValueBaseSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return EditableEventValueBaseSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            EditableEventValueBaseSerializer.Write(writer, (Metadata.EditableEventValueBase)o);
        }
        public static Metadata.EditableEventValueBase Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            // This constructs the base type itself, so an object of a derived type written through
            // this serializer reads back as the base type.
            Metadata.EditableEventValueBase m = new Metadata.EditableEventValueBase();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.EditableEventValueBase d)
        {
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
