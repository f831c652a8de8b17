/*
 * Converts SkillComboInfo arrays to and from a binary stream as a null flag, an Int32 count, then
 * each element handled by SkillComboInfoSerializer. The static members carry the format, and the
 * explicit interface members cast and forward.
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
	public class ArraySkillComboInfoSerializer : IConfigSerializer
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
			Write(writer, (SkillComboInfo[])o);
		}



		public static SkillComboInfo[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			SkillComboInfo[] a = null;

			int __array_length = o.ReadInt32();
			a = new SkillComboInfo[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// Slots are filled strictly in index order, matching the order the writer emitted
				// them.
				a[i] = SkillComboInfoSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, SkillComboInfo[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SkillComboInfoSerializer.Write(o, d[i]);
			}
		}
	}
}
