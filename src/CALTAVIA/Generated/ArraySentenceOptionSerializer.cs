/*
 * Converts SentenceOption arrays to and from binary as a presence flag, an Int32 count and then
 * each element through SentenceOptionSerializer. The explicit interface members let generic config
 * code reach the same static methods.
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
	public class ArraySentenceOptionSerializer : IConfigSerializer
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
			Write(writer, (SentenceOption[])o);
		}



		public static SentenceOption[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			SentenceOption[] a = null;

			// If the stream ends before the count or an element, BinaryReader throws
			// EndOfStreamException and no partial array is returned.
			int __array_length = o.ReadInt32();
			a = new SentenceOption[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = SentenceOptionSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, SentenceOption[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				SentenceOptionSerializer.Write(o, d[i]);
			}
		}
	}
}
