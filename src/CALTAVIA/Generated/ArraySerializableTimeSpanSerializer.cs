/*
 * Stores SerializableTimeSpan arrays as a flag, an Int32 count, then each Ticks value divided by
 * 10000000 and written as an Int64, which Read multiplies back. LuaWrite and Write produce the
 * same bytes.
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
	public class ArraySerializableTimeSpanSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, SerializableTimeSpan[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				// Integer division drops the remainder, so Ticks 25000000 is written as 2 and read
				// back as 20000000, and -15000000 is written as -1.
				o.Write(d[i].Ticks / 10000000L);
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
			Write(writer, (SerializableTimeSpan[])o);
		}



		public static SerializableTimeSpan[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			SerializableTimeSpan[] a = null;

			int __array_length = o.ReadInt32();
			a = new SerializableTimeSpan[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// Only whole multiples of 10000000 come back unchanged after a round trip.
				a[i] = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
			}
			return a;
		}

		public static void Write(BinaryWriter o, SerializableTimeSpan[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				o.Write(d[i].Ticks / 10000000L);
			}
		}
	}
}
