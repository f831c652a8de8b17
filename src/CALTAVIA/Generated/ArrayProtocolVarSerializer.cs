/*
 * Read consumes the flag, the count, then one ProtocolVarSerializer record per slot, and Write
 * emits them in the same order. Any change to one side must be made to the other, or every later
 * value in the stream is misread.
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
	/// <summary>
	/// Serializes LANRAREL.Common.ProtocolVar arrays. The type is fully qualified, and each element
	/// goes through ProtocolVarSerializer inside the same flag and count framing.
	/// </summary>
	public class ArrayProtocolVarSerializer : IConfigSerializer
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
			// The cast throws InvalidCastException when the object is not a ProtocolVar array,
			// while a null object passes through and is written as a single false byte.
			Write(writer, (global::LANRAREL.Common.ProtocolVar[])o);
		}



		public static global::LANRAREL.Common.ProtocolVar[] Read(BinaryReader o)
		{			
			if (!o.ReadBoolean()) return null;

			global::LANRAREL.Common.ProtocolVar[] a = null;

			int __array_length = o.ReadInt32();
			a = new global::LANRAREL.Common.ProtocolVar[__array_length];

			for (int i = 0; i < __array_length; i++)
			{
				a[i] = ProtocolVarSerializer.Read(o);
			}
			return a;
		}

		public static void Write(BinaryWriter o, global::LANRAREL.Common.ProtocolVar[] d)
		{
			o.Write(d != null);
			if (d == null)
				return;
			int length = d.Length;
			o.Write(length);
			for (int i = 0; i < length; i++)
			{
				ProtocolVarSerializer.Write(o, d[i]);
			}
		}
	}
}
