/*
 * Stores a touch menu entry as a presence flag followed by its two enum fields, each written as a
 * 32-bit integer and cast back on Read in the same order.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTouchMenuSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTouchMenu)o); }

        public static ConfTouchMenu Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTouchMenu)null;
            else
            {
                var d = new ConfTouchMenu();
                // The cast to CmdID does no range check, so any stored integer becomes a CmdID
                // value even when no named member has it; the same holds for ModuleName below.
                d.cmd = (CmdID)o.ReadInt32();
                d.module = (ModuleName)o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTouchMenu d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write((int)d.cmd);
            o.Write((int)d.module);
        }
    }
}
