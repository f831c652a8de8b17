/*
 * Reads and writes TimeRange arrays as a presence flag, an Int32 count and each element through
 * TimeRangeSerializer, in index order. The explicit interface members cast and forward to the
 * static methods.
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
	public class ArrayTimeRangeSerializer : IConfigSerializer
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
			Write(writer, (TimeRange[])o);
		}



		public static TimeRange[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			TimeRange[] a = null;

			int __array_length = o.ReadInt32();
			a = new TimeRange[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = TimeRangeSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, TimeRange[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			// Example: two ranges produce true, 2, then the bytes of the two element records.
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				TimeRangeSerializer.Write(o, d[i]);
			}
		}
	}
}
