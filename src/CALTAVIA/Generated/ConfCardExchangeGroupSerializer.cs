/*
 * Serializes ConfCardExchangeGroup as a presence flag, an Int32 id and an Int32 array of item ids,
 * in the same order on both sides. A null group is written as a single false byte and read back as
 * null.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCardExchangeGroupSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCardExchangeGroup)o);
		}		public static ConfCardExchangeGroup Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCardExchangeGroup a = new ConfCardExchangeGroup();
			a.id = o.ReadInt32();
			a.item_ids = ArrayInt32Serializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCardExchangeGroup d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayInt32Serializer.Write(o, d.item_ids);
		}
	}
}
