/*
 * Writes string arrays as a presence flag, an Int32 count and then each element via
 * StringSerializer. Write and Read use its Write and Read, while LuaWrite uses its LuaWrite with
 * the same framing.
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
	public class ArrayStringSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, string[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				// Null elements are passed on to StringSerializer.LuaWrite unchanged, and that
				// method decides how they are encoded.
				StringSerializer.LuaWrite(o, d[i]);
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
			Write(writer, (string[])o);
		}



		public static string[] Read(BinaryReader o)
		{			
			// A false flag returns null, while true with a count of 0 returns an empty array.
			if (!o.ReadBoolean()) return null;

			string[] a = null;

			int __array_length = o.ReadInt32();
			a = new string[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = StringSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, string[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				StringSerializer.Write(o, d[i]);
			}
		}
	}
}
