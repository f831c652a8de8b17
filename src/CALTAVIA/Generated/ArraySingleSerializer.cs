/*
 * Stores float arrays as a presence flag, an Int32 count and each element as a 4-byte single.
 * LuaWrite matches Write byte for byte, and Read reverses both.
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
	public class ArraySingleSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, float[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			// Example: { 1.5f, -2f } becomes true, 2, 1.5f, -2f, which is 1 + 4 + 4 + 4 = 13
			// bytes.
			for (int i = 0; i < length; i++)
			{
				o.Write(d[i]);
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
			Write(writer, (float[])o);
		}



		public static float[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			float[] a = null;

			int __array_length = o.ReadInt32();
			a = new float[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// Each element consumes exactly 4 bytes, matching the float overload used by the
				// writer.
				a[i] = o.ReadSingle();
			}
			return a;
		}

		public static void Write(BinaryWriter o, float[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write(d[i]);
			}
		}
	}
}
