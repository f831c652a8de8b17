/*
 * Serializes a SentenceOption as a presence byte, optionNextSentence as an int, and optionText
 * through StringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class SentenceOptionSerializer : IConfigSerializer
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
			Write(writer, (SentenceOption)o);
		}

		public static SentenceOption Read(BinaryReader o)
		{
			// A false flag returns null before any field is read, so the int and string bytes
			// appear only for present options.
			if (!o.ReadBoolean()) return null;

			SentenceOption d = new SentenceOption();

			d.optionNextSentence = o.ReadInt32(); // int
			d.optionText = StringSerializer.Read(o); // string

			return d;
		}

		public static void Write(BinaryWriter o, SentenceOption d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.optionNextSentence); // int
			StringSerializer.Write(o, d.optionText); // string
		}
	}
}
