/*
 * Reads and writes ConfServerListParam as a presence flag followed by two strings, branch before
 * extra, through StringSerializer.
 */
using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfServerListParamSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			 Write (writer, (ConfServerListParam)o);
		}
		
		public static ConfServerListParam Read(BinaryReader o)
		{
			bool __v = o.ReadBoolean ();
			// With a false flag nothing else was written for this record, so returning here leaves
			// the reader at whatever follows.
			if (!__v) return null;
			var d = new ConfServerListParam();
			d.branch = StringSerializer.Read(o);
			d.extra = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfServerListParam d)
		{
			o.Write (d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.branch);
			StringSerializer.Write(o, d.extra);
		}
	}
}
