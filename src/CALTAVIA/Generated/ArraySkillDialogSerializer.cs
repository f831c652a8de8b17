/*
 * Encodes Metadata.SkillDialog arrays as a presence flag, an Int32 count and then one
 * SkillDialogSerializer record per element in index order. The interface members expose the same
 * static methods to generic config code.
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
	public class ArraySkillDialogSerializer : IConfigSerializer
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
			Write(writer, (Metadata.SkillDialog[])o);
		}



		public static Metadata.SkillDialog[] Read(BinaryReader o)
		{			
			// A false flag yields null without reading a count, which mirrors the early return in
			// Write.
			if (!o.ReadBoolean()) return null;

			Metadata.SkillDialog[] a = null;

			int __array_length = o.ReadInt32();
			a = new Metadata.SkillDialog[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SkillDialogSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, Metadata.SkillDialog[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SkillDialogSerializer.Write(o, d[i]);
			}
		}
	}
}
