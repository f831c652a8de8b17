/*
 * Reads and writes an audio bank row as a presence flag, the bnkName string, the id int, the
 * isVoice bool and the pckName string.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Ab.Audio的序列化
	
	public class ConfAudioSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAudio)o);}
		public static ConfAudio Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAudio a = new ConfAudio();
			a.bnkName = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			// isVoice takes one byte through ReadBoolean, so pckName starts right after it.
			a.isVoice = o.ReadBoolean();
			a.pckName = StringSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAudio d)
		{
			o.Write(d != null );
	if( d == null ) return;
			StringSerializer.Write(o, d.bnkName);
			o.Write(d.id);
			o.Write(d.isVoice);
			StringSerializer.Write(o, d.pckName);
		}
	}
	
}
