/*
 * Round-trips ConfLanguage records through a BinaryReader and BinaryWriter. Each record is a
 * presence boolean, then the voice-language id array, Int32 ids and two strings, in alphabetical
 * order of the field names. The explicit IConfigSerializer members forward to the static Read and
 * Write so that untyped callers can use them.
 */
using System.IO;
using CALTAVIA;
using Metadata;
namespace CALTAVIA.Generated
{
	public class ConfLanguageSerializer : IConfigSerializer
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
			Write(writer, (ConfLanguage)o);
		}

		public static ConfLanguage Read(BinaryReader o)
		{
			// When the flag is false the record was null at write time, and no field bytes follow.
			bool present = o.ReadBoolean();
			if (!present) return null;
			ConfLanguage d = new ConfLanguage();
			d.allowedVoiceLanguages =  ArrayInt32Serializer.Read(o);
			d.bigNumberId =  o.ReadInt32();
			d.currencyMark =  StringSerializer.Read(o);
			d.defaultWwiseLanguage =  o.ReadInt32();
			d.id =  o.ReadInt32();
			d.name =  StringSerializer.Read(o);
			d.nameValidateId =  o.ReadInt32();
			return d;
		}

		public static void Write(BinaryWriter o, ConfLanguage d)
		{
			o.Write(d != null);
			if (d == null) return;
			// Array and string fields delegate to shared serializers, so their encoding is defined
			// there and must match on the read side.
			ArrayInt32Serializer.Write(o, d.allowedVoiceLanguages);
			o.Write(d.bigNumberId);
			StringSerializer.Write(o, d.currencyMark);
			o.Write(d.defaultWwiseLanguage);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			o.Write(d.nameValidateId);
		}
	}
}
