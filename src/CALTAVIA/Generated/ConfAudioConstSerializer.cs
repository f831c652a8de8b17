/*
 * Binary round trip for the audio constants record: nine fixed-size fields, five floats and four
 * ints, follow a presence flag, so a non-null record is 1 + 9 × 4 = 37 bytes and a null one is 1
 * byte.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Audio.audioConst的序列化
		
	public class ConfAudioConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAudioConst)o);}
		public static ConfAudioConst Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAudioConst a = new ConfAudioConst();
			// Floats and ints are interleaved here, so changing one field from float to int on one
			// side only would still read four bytes but reinterpret them.
			a.bgmVolume = o.ReadSingle();
			a.bgvInterval = o.ReadSingle();
			a.defaultPoolSize = o.ReadInt32();
			a.lowerPoolSize = o.ReadInt32();
			a.memoryCutoffThreshold = o.ReadSingle();
			a.preparePoolSize = o.ReadInt32();
			a.sfxVolume = o.ReadSingle();
			a.streamingPoolSize = o.ReadInt32();
			a.voiceVolume = o.ReadSingle();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAudioConst d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.bgmVolume);
			o.Write(d.bgvInterval);
			o.Write(d.defaultPoolSize);
			o.Write(d.lowerPoolSize);
			o.Write(d.memoryCutoffThreshold);
			o.Write(d.preparePoolSize);
			o.Write(d.sfxVolume);
			o.Write(d.streamingPoolSize);
			o.Write(d.voiceVolume);
		}
	}
	
}
