/*
 * Converts ConfWindow records for the binary config stream. Write emits id, occasion and
 * visibility_3d_camera as enum ints, lua_require and resource as strings, and weight as an int.
 * Read rebuilds them in the same order by casting the ints back. LuaWrite puts only the presence
 * flag and lua_require on the Lua stream.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWindowSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWindow d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            StringSerializer.LuaWrite(o, d.lua_require);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfWindow)o);
        }

        public static ConfWindow Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWindow ret = new ConfWindow();
            // Enum values travel as their int value, so renumbering a member of WindowID, Occasion
            // or CameraVisibility changes what existing data decodes to. An int that matches no
            // member is still cast without a range check.
            ret.id = (WindowID)o.ReadInt32();
            ret.lua_require = StringSerializer.Read(o);
            ret.occasion = (ConfWindow.Occasion)o.ReadInt32();
            ret.resource = StringSerializer.Read(o);
            ret.visibility_3d_camera = (ConfWindow.CameraVisibility)o.ReadInt32();
            ret.weight = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWindow d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write((int)d.id);
            StringSerializer.Write(o, d.lua_require);
            o.Write((int)d.occasion);
            StringSerializer.Write(o, d.resource);
            o.Write((int)d.visibility_3d_camera);
            o.Write(d.weight);
        }
    }
}
