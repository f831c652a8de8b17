/*
 * Converts a List of BlackBoardData to and from a binary stream. It writes a presence flag, then
 * the count, then each element in order through BlackBoardDataSerializer. A null list is one false
 * flag.
 */
using Metadata;
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ListBlackBoardDataSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (List<BlackBoardData>)o);
		}

		public static List<BlackBoardData> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int n = o.ReadInt32();
			var d = new List<BlackBoardData>(n);
			for (int i = 0; i < n; ++i) d.Add(BlackBoardDataSerializer.Read(o));
			return d;
		}

		public static void Write(BinaryWriter o, List<BlackBoardData> d)
		{
			o.Write(d != null);
			if (d == null) return;
			// The count goes before any element so that Read knows how many element records to
			// consume.
			o.Write(d.Count);
			for (int i = 0; i < d.Count; ++i) BlackBoardDataSerializer.Write(o, d[i]);
		}
	}
}
