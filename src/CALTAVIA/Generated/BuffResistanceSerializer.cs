/*
 * Serializes BuffResistance as a presence flag, the resist_beat_back bool, the resist_buff_type
 * array through ArrayInt32Serializer, then the resist_fly bool. Read consumes the fields in the
 * order Write emits them; swapping two would misread every later byte.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class BuffResistanceSerializer : IConfigSerializer
	{
		public static BuffResistance Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new BuffResistance();
			d.resist_beat_back = o.ReadBoolean();
			d.resist_buff_type = ArrayInt32Serializer.Read(o);
			d.resist_fly = o.ReadBoolean();
			return d;
		}
		public static void Write(BinaryWriter o, BuffResistance d)
		{
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.resist_beat_back);
			// The array's encoding sits between the two bools, so its encoded size decides where
			// resist_fly starts.
			ArrayInt32Serializer.Write(o, d.resist_buff_type);
			o.Write(d.resist_fly);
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
			Write (writer, (BuffResistance)o);
		}
	}
}
