/*
 * Serializes arrays of Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig. Write emits a
 * presence flag, an Int32 length and each element through
 * SpawnStageUnitByGroupDescriptor_GroupConfigSerializer, and Read consumes the same sequence.
 * Changing one side without the other misaligns every later value in the stream.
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
	public class ArraySpawnStageUnitByGroupDescriptor_GroupConfigSerializer : IConfigSerializer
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
			Write(writer, (Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig[])o);
		}



		public static Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig[] a = null;

			int __array_length = o.ReadInt32();
			// The array is sized from the stored count alone, so a count of 3 reads exactly three
			// element records.
			a = new Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SpawnStageUnitByGroupDescriptor_GroupConfigSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.SpawnStageUnitByGroupDescriptor.GroupConfig[] d)
		{
			// Example: null writes one false byte, and an empty array writes true and then 0.
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SpawnStageUnitByGroupDescriptor_GroupConfigSerializer.Write(o, d[i]);
			}
		}
	}
}
