/*
 * Reads and writes TimelineEventMetadata arrays as a boolean presence flag, an Int32 length, then
 * each element passed in order to Poli_TimelineEventMetadataSerializer. The interface members cast
 * and forward to the static pair.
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
	public class ArrayPoli_TimelineEventMetadataSerializer : IConfigSerializer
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
			Write(writer, (TimelineEventMetadata[])o);
		}



		public static TimelineEventMetadata[] Read(BinaryReader o)
		{			
			// A false flag means the writer had a null array, so nothing else follows for it.
			if (!o.ReadBoolean()) return null;

			TimelineEventMetadata[] a = null;

			int __array_length = o.ReadInt32();
			// The array is sized straight from the stored count before any element is read.
			a = new TimelineEventMetadata[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = Poli_TimelineEventMetadataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, TimelineEventMetadata[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				Poli_TimelineEventMetadataSerializer.Write(o, d[i]);
			}
		}
	}
}
