/*
 * Reads and writes a single task finish requirement: condition type, description, key, value, step
 * list and a use_config_desc flag, in one shared field order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTask_Finish_RequirementSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTask.Finish_Requirement)o); }
		public static ConfTask.Finish_Requirement Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new ConfTask.Finish_Requirement();
			// A non-null requirement takes 14 bytes besides finish_desc and steps: 1 presence
			// byte, 4 for condition type, 4 for key, 1 for the flag and 4 for value.
			d.condition_type = (ObjectiveConditionType)o.ReadInt32();
			d.finish_desc = StringSerializer.Read(o);
			d.key = o.ReadInt32();
			d.steps = ArrayInt32Serializer.Read(o);
			d.use_config_desc = o.ReadBoolean();
			d.value = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfTask.Finish_Requirement d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.condition_type);
			StringSerializer.Write(o, d.finish_desc);
			o.Write(d.key);
			ArrayInt32Serializer.Write(o, d.steps);
			o.Write(d.use_config_desc);
			o.Write(d.value);
		}
	}
}
