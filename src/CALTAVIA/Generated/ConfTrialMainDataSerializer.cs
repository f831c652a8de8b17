/*
 * Converts a ConfTrialMainData record to and from a binary stream as a one-byte presence flag
 * followed by its fields in a fixed order, with enums stored as 32-bit integers and the name
 * passed through StringSerializer. The interface members forward to the static Read and Write,
 * which must list the fields in the same order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfTrialMainDataSerializer : IConfigSerializer
	{
		 
		 public ConfigFieldInfo[] Fields { get { return null; } }
		 
		 object IConfigSerializer.Read(BinaryReader reader)
		 {
		 	return Read(reader);
		 }
		 
		 void IConfigSerializer.Write(BinaryWriter writer, object o)
		 {
		 	Write(writer, (ConfTrialMainData)o);
		 }
		/// <summary>
		/// A false flag returns null and nothing else is read for this record.
		/// </summary>
		public static ConfTrialMainData Read(BinaryReader o)
		{
			if (!o.ReadBoolean())
				return null;
			var d = new ConfTrialMainData();

			d.cmd_id = (CmdID)o.ReadInt32();
			d.double_reward_time = o.ReadInt32();
			d.id = o.ReadInt32();
			d.limit_reward_time = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.sort_index = o.ReadInt32();
			d.time_limit = o.ReadInt32();
			d.trial_type = (TrialType)o.ReadInt32();
			d.unlock_level = o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfTrialMainData d)
		{
			o.Write((d != null));
			if (d == null)
				return;
			o.Write((int)d.cmd_id);
			o.Write(d.double_reward_time);
			o.Write(d.id);
			o.Write(d.limit_reward_time);
			StringSerializer.Write(o, d.name);
			o.Write(d.sort_index);
			o.Write(d.time_limit);
			o.Write((int)d.trial_type);
			o.Write(d.unlock_level);
		}
		
	}
}
