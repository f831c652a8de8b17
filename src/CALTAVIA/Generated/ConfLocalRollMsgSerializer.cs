/*
 * Serializes ConfLocalRollMsg records as a presence flag, the items array, and the type enum as an
 * Int32. The per-item encoding is left to ArrayConfLocalRollMsgItemSerializer on both sides.
 */
using System;
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLocalRollMsgSerializer : IConfigSerializer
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
			Write(writer, (ConfLocalRollMsg)o);
		}

		public static ConfLocalRollMsg Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLocalRollMsg d = new ConfLocalRollMsg();
			d.items =  ArrayConfLocalRollMsgItemSerializer.Read(o);
			// The enum is read only after the whole items array, so the array reader must consume
			// exactly the bytes its writer produced.
			d.type =  (CALTAVIA.LocalRollMsgType)o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLocalRollMsg d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfLocalRollMsgItemSerializer.Write(o, d.items);
			o.Write((Int32)d.type);
		}
	}
}
