/*
 * Writes and reads a stage's audio settings as three strings after a presence flag. Each string is
 * handled by StringSerializer.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageAudioMetadataSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageAudioMetadata)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageAudioMetadata d){
		o.Write(d!=null);
		if(d==null)return;
		// The three strings go out in this order and Read takes them back in the same order.
		// Swapping lines on one side only would silently assign values to the wrong fields.
		StringSerializer.Write(o, d.AudioSceneName);
		StringSerializer.Write(o, d.BGM);
		StringSerializer.Write(o, d.DefaultBGM);
	}
	public static Metadata.StageAudioMetadata Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageAudioMetadata a=new Metadata.StageAudioMetadata();
		a.AudioSceneName = StringSerializer.Read(o);
		a.BGM = StringSerializer.Read(o);
		a.DefaultBGM = StringSerializer.Read(o);
		return a;
	}

}

}
