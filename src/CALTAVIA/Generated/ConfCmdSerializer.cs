/*
 * Serializes a ConfCmd record as a presence flag followed by twelve fields in name order: bools,
 * the Category, Escape, CmdID and WindowID enums stored as 32-bit ints, and two CmdID arrays
 * written through ArrayCmdIDSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfCmdSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfCmd)o); }
		public static ConfCmd Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfCmd d = new ConfCmd();
			d.allow_multi_instances = o.ReadBoolean();
			d.allow_roll_message = o.ReadBoolean();
			d.category = (ConfCmd.Category)o.ReadInt32();
			// children and requires both go through ArrayCmdIDSerializer, so both arrays share the
			// encoding that helper defines.
			d.children = ArrayCmdIDSerializer.Read(o);
			d.children_navigation_escape = (ConfCmd.Escape)o.ReadInt32();
			d.click_back_to_close = o.ReadBoolean();
			d.darken_back = o.ReadBoolean();
			// id is read as a plain int and cast to CmdID without validation, and the same applies
			// to the other enum fields in this record.
			d.id = (CmdID)o.ReadInt32();
			d.lock_back = o.ReadBoolean();
			d.navigation_escape = (ConfCmd.Escape)o.ReadInt32();
			d.requires = ArrayCmdIDSerializer.Read(o);
			d.window_id = (WindowID)o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfCmd d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.allow_multi_instances);
			o.Write(d.allow_roll_message);
			o.Write((int)d.category);
			ArrayCmdIDSerializer.Write(o, d.children);
			o.Write((int)d.children_navigation_escape);
			o.Write(d.click_back_to_close);
			o.Write(d.darken_back);
			// Each enum is cast to int before writing, so it takes exactly four bytes to match
			// ReadInt32 on the other side.
			o.Write((int)d.id);
			o.Write(d.lock_back);
			o.Write((int)d.navigation_escape);
			ArrayCmdIDSerializer.Write(o, d.requires);
			o.Write((int)d.window_id);
		}
	}
}
