/*
 * Reads and writes a Range as a presence byte, then max before min as 4-byte floats: 9 bytes when
 * present, 1 when null.
 */
using System;
using System.IO;
using Metadata;
using Range = Metadata.Range;

namespace CALTAVIA.Generated
{
	public class RangeSerializer : IConfigSerializer
	{
		/// <summary>
		/// Returns null, not an empty array, so code that enumerates Fields must check for null
		/// first.
		/// </summary>
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Range)o);
		}

		public static Range Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			Range d = new Range();

			// max comes first on the wire. Swapping this order in only one of Read or Write would
			// exchange the bounds.
			d.max = o.ReadSingle(); // float
			d.min = o.ReadSingle(); // float

			return d;
		}

		public static void Write(BinaryWriter o, Range d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.max); // float
			o.Write(d.min); // float
		}
	}
}
