/*
 * Reads and writes SkillCommonData arrays, framing the elements with a presence flag and an Int32
 * count and handing each to SkillCommonDataSerializer. Read requires the stream to be positioned
 * at the flag that Write produced.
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
	public class ArraySkillCommonDataSerializer : IConfigSerializer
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
			Write(writer, (SkillCommonData[])o);
		}



		public static SkillCommonData[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			SkillCommonData[] a = null;

			int __array_length = o.ReadInt32();
			a = new SkillCommonData[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SkillCommonDataSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, SkillCommonData[] d)
		{
			// The flag comes first so that Read can tell a null array from an empty one.
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SkillCommonDataSerializer.Write(o, d[i]);
			}
		}
	}
}
