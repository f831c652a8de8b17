/*
 * Converts ConfLocaleTime records to and from binary as a presence flag, then hour and id as Int32
 * values, then mark as a string, in that order.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLocaleTimeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfLocaleTime)o);
		}

		public static ConfLocaleTime Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLocaleTime d = new ConfLocaleTime();
			// hour and id are both Int32, so swapping these two reads would not fail; it would
			// silently exchange their values.
			d.hour =  o.ReadInt32();
			d.id =  o.ReadInt32();
			d.mark =  StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, ConfLocaleTime d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.hour);
			o.Write(d.id);
			StringSerializer.Write(o, d.mark);
		}
	}
}
