/*
 * Converts AnimCurveMetadata arrays to and from a binary stream. The layout is a presence flag,
 * then an Int32 element count, then each element in index order through
 * Poli_AnimCurveMetadataSerializer. The interface members only forward to the static Read and
 * Write, so those two must keep the same sequence.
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
	public class ArrayPoli_AnimCurveMetadataSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null, so this array serializer exposes no named fields.
		/// </summary>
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
			Write(writer, (AnimCurveMetadata[])o);
		}



		public static AnimCurveMetadata[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			AnimCurveMetadata[] a = null;

			int __array_length = o.ReadInt32();
			a = new AnimCurveMetadata[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = Poli_AnimCurveMetadataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, AnimCurveMetadata[] d)
		{
			// A null array is written as one false byte and nothing else, while an empty array is
			// written as true followed by a count of 0.
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				Poli_AnimCurveMetadataSerializer.Write(o, d[i]);
			}
		}
	}
}
