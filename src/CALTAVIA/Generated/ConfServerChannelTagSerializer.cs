/*
 * Round-trips a ConfServerChannelTag as a presence flag, a 32-bit id and two strings handled by
 * StringSerializer; Read expects exactly the order that Write produces.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerChannelTagSerializer : IConfigSerializer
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
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 // The cast throws InvalidCastException for a non-null object of another type, while
			 // null passes through and is written as a lone false flag.
			 Write (writer, (ConfServerChannelTag)o);
		}
		
		public static ConfServerChannelTag Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			if (!__v) return null;
			var d = new ConfServerChannelTag();
			d.id = o.ReadInt32();
			d.serverChannelName = StringSerializer.Read(o);
			d.tag = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfServerChannelTag d)
		{
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.id);
			StringSerializer.Write(o, d.serverChannelName);
			StringSerializer.Write(o, d.tag);
		}
	}
}
