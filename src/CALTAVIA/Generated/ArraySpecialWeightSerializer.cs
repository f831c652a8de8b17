/*
 * Stores SpecialWeight arrays as a presence flag, an Int32 count and then the elements. Write and
 * Read use SpecialWeightSerializer.Write and Read. LuaWrite uses the same framing but takes each
 * element's bytes from SpecialWeightSerializer.LuaWrite instead.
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
	public class ArraySpecialWeightSerializer : IConfigSerializer
	{
		/// <summary>
		/// Only the element encoding differs from Write, and the flag and count are written
		/// identically.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, SpecialWeight[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SpecialWeightSerializer.LuaWrite(o, d[i]);
			}
		}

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
			Write(writer, (SpecialWeight[])o);
		}



		public static SpecialWeight[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			SpecialWeight[] a = null;

			int __array_length = o.ReadInt32();
			a = new SpecialWeight[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SpecialWeightSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, SpecialWeight[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SpecialWeightSerializer.Write(o, d[i]);
			}
		}
	}
}
