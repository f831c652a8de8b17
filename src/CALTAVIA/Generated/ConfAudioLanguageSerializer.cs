/*
 * Serializes an audio language row as a presence flag, the file suffix string, the id as a 32-bit
 * int, then the wwiseLanguage string, in the same order for Read and Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Ab.AudioLanguage的序列化
	
	public class ConfAudioLanguageSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAudioLanguage)o);}
		public static ConfAudioLanguage Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAudioLanguage a = new ConfAudioLanguage();
			a.fileSuffix = StringSerializer.Read(o);
			// The int id sits between two strings, so each string serializer must consume exactly
			// what it wrote for the id to line up.
			a.id = o.ReadInt32();
			a.wwiseLanguage = StringSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAudioLanguage d)
		{
			o.Write(d != null );
	if( d == null ) return;
			StringSerializer.Write(o, d.fileSuffix);
			o.Write(d.id);
			StringSerializer.Write(o, d.wwiseLanguage);
		}
	}
	
}
