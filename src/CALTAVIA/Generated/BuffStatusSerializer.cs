/*
 * Reads and writes BuffStatus records: a presence flag, then fifteen fields in name order mixing
 * Int32 ids, Single values and bools, with status_related_attribute stored as the Int32 value of
 * its RealAttributeType enum. Read and Write must list the fields identically, since the stream
 * carries no field names or tags.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class BuffStatusSerializer : IConfigSerializer
	{
		public static BuffStatus Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new BuffStatus();
			d.buff_finish_buff_id = o.ReadInt32();
			d.show_status = o.ReadBoolean();
			d.status_full_buff_id = o.ReadInt32();
			d.status_full_clear_buff = o.ReadBoolean();
			d.status_hurt_value = o.ReadSingle();
			d.status_init_value = o.ReadSingle();
			d.status_init_value_relative_attribute = o.ReadSingle();
			d.status_max_value = o.ReadSingle();
			d.status_max_value_relative_attribute = o.ReadSingle();
			// The enum is cast straight from the stored Int32, so a number with no matching
			// RealAttributeType member is kept as is rather than rejected.
			d.status_related_attribute = (RealAttributeType)o.ReadInt32();
			d.status_time_percent_value = o.ReadSingle();
			d.status_time_value = o.ReadSingle();
			d.status_type = o.ReadInt32();
			d.status_zero_buff_id = o.ReadInt32();
			d.status_zero_clear_buff = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, BuffStatus d)
		{
			// A non-null record takes 52 bytes: 1 flag, 3 one-byte bools, 5 four-byte Int32s and 7
			// four-byte Singles.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.buff_finish_buff_id);
			o.Write(d.show_status);
			o.Write(d.status_full_buff_id);
			o.Write(d.status_full_clear_buff);
			o.Write(d.status_hurt_value);
			o.Write(d.status_init_value);
			o.Write(d.status_init_value_relative_attribute);
			o.Write(d.status_max_value);
			o.Write(d.status_max_value_relative_attribute);
			o.Write((int)d.status_related_attribute);
			o.Write(d.status_time_percent_value);
			o.Write(d.status_time_value);
			o.Write(d.status_type);
			o.Write(d.status_zero_buff_id);
			o.Write(d.status_zero_clear_buff);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (BuffStatus)o);
		}
	}
}
