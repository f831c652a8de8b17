/*
 * Stores StatusType arrays as a presence flag, an Int32 count and each value as its Int32 number,
 * which Read restores by a plain cast. The interface members forward to the static pair.
 */
using System.IO;
using Anim;
using Anim.Config;
using CALTAVIA;
using CALTAVIA.Generated;
using LANRAREL;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ArrayStatusTypeSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get { return null; }
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (StatusType[])o);
		}



		public static StatusType[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			StatusType[] a = null;

			int __array_length = o.ReadInt32();
			a = new StatusType[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// No range check is made, so a number with no named StatusType member is kept as
				// is.
				a[i] = (StatusType)o.ReadInt32();
			}
			return a;
		}

		public static void Write(BinaryWriter o, StatusType[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write((int)d[i]);
			}
		}
	}
}
