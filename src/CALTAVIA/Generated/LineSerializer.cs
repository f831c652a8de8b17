/*
 * Converts a Line to and from a binary stream as a presence flag, the isValid flag, then
 * redirectUrl through StringSerializer. A null Line is a lone false flag.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class LineSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (Line)o);
		}

		public static Line Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			var d = new Line();
			d.isValid = o.ReadBoolean();
			// This must stay after isValid to match the order used in Write.
			d.redirectUrl = StringSerializer.Read(o);
			return d;
		}

		public static void Write(BinaryWriter o, Line d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.isValid);
			StringSerializer.Write(o, d.redirectUrl);
		}
	}
}
