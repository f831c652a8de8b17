/*
 * Serializes one achievement data entry as a presence flag, two params and an int-coded type. A
 * null entry becomes a single false value, and Read returns null when it reads it.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageAchievementTemplate_AchievementDataSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageAchievementTemplate.AchievementData)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageAchievementTemplate.AchievementData d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.param);
		o.Write(d.param2);
		o.Write((int)d.type);
	}
	public static Metadata.StageAchievementTemplate.AchievementData Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageAchievementTemplate.AchievementData a=new Metadata.StageAchievementTemplate.AchievementData();
		a.param = o.ReadInt32();
		a.param2 = o.ReadInt32();
		// The int is cast without a range check, so an unknown stored number yields an enum value
		// outside its named members.
		a.type = (Metadata.SubAchievementType)o.ReadInt32();
		return a;
	}

}

}
