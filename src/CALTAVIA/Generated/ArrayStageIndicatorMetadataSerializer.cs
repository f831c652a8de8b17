/*
 * Serializes Metadata.StageIndicatorMetadata arrays with a presence flag and an Int32 count ahead
 * of the elements, each of which is written and read by StageIndicatorMetadataSerializer. The
 * interface members forward to the static methods.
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
	public class ArrayStageIndicatorMetadataSerializer : IConfigSerializer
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
			Write(writer, (Metadata.StageIndicatorMetadata[])o);
		}



		public static Metadata.StageIndicatorMetadata[] Read(BinaryReader o)
		{			
			// Returns null on a false flag, so a null array survives a round trip as null rather
			// than as an empty array.
			if (!o.ReadBoolean()) return null;

			Metadata.StageIndicatorMetadata[] a = null;

			int __array_length = o.ReadInt32();
			a = new Metadata.StageIndicatorMetadata[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = StageIndicatorMetadataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.StageIndicatorMetadata[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				StageIndicatorMetadataSerializer.Write(o, d[i]);
			}
		}
	}
}
