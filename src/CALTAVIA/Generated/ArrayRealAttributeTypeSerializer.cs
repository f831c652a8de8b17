/*
 * Round-trips RealAttributeType arrays through a binary stream as a flag for null, an Int32 count,
 * then each enum value cast to and from Int32. The interface members forward to the static Read
 * and Write.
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
	public class ArrayRealAttributeTypeSerializer : IConfigSerializer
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
			Write(writer, (RealAttributeType[])o);
		}



		public static RealAttributeType[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			RealAttributeType[] a = null;

			int __array_length = o.ReadInt32();
			a = new RealAttributeType[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				// Values are restored by a plain cast, so numbers with no named member are kept
				// rather than rejected.
				a[i] = (RealAttributeType)o.ReadInt32();
			}
			return a;
		}

		public static void Write(BinaryWriter o, RealAttributeType[] d)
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
