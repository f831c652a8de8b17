/*
 * Stores a ConfLocale record as a presence boolean followed by the single boolean debug_mark_text,
 * so a present record takes two bytes and a null one takes one. Read returns null when the first
 * byte is false.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLocaleSerializer : IConfigSerializer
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
			Write(writer, (ConfLocale)o);
		}

		public static ConfLocale Read(BinaryReader o)
		{
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLocale d = new ConfLocale();
			d.debug_mark_text =  o.ReadBoolean();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLocale d)
		{
			// Null input stops after the false flag, which matches the early return in Read.
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.debug_mark_text);
		}
	}
}
