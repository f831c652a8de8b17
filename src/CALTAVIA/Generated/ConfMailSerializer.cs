/*
 * Converts ConfMail records to and from binary as a presence flag, four strings in alphabetical
 * field order, and then the Int32 type. The interface Read and Write forward to the static methods
 * for callers that hold only an object.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfMailSerializer : IConfigSerializer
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
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfMail)o);
		}

		public static ConfMail Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfMail d = new ConfMail();
			// The four strings in a row share one encoding, so a misordered read would put text in
			// the wrong field rather than fail.
			d.content =  StringSerializer.Read(o);
			d.source_role_name =  StringSerializer.Read(o);
			d.subject =  StringSerializer.Read(o);
			d.title =  StringSerializer.Read(o);
			d.type =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfMail d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.content);
			StringSerializer.Write(o, d.source_role_name);
			StringSerializer.Write(o, d.subject);
			StringSerializer.Write(o, d.title);
			o.Write(d.type);
		}
	}
}
