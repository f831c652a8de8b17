/*
 * Stores RankingType arrays as a presence flag, an Int32 count, then each value as its Int32
 * number. LuaWrite and Write emit identical bytes, and Read undoes either.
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
	public class ArrayRankingTypeSerializer : IConfigSerializer
	{
		/// <summary>
		/// Example: an array of two values numbered 2 and 5 is written as true, 2, 2, 5, which is 1
		/// + 4 + 4 + 4 = 13 bytes.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, RankingType[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write((int)d[i]);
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
			Write(writer, (RankingType[])o);
		}



		public static RankingType[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			RankingType[] a = null;

			int __array_length = o.ReadInt32();
			a = new RankingType[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// The cast does not check the number against the defined members, so any stored
				// Int32 comes back unchanged.
				a[i] = (RankingType)o.ReadInt32();
			}
			return a;
		}

		public static void Write(BinaryWriter o, RankingType[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write((int)d[i]);
			}
		}
	}
}
