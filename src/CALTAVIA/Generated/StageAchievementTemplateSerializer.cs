/*
 * Round-trips a stage achievement template through a binary stream. Write emits a presence flag
 * and then the fields in a fixed order, passing the data array and the strings to their own
 * serializers. Read must consume the fields in exactly the order Write emits them, or every later
 * value lands in the wrong field.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageAchievementTemplateSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageAchievementTemplate)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageAchievementTemplate d){
		o.Write(d!=null);
		if(d==null)return;
		ArrayStageAchievementTemplate_AchievementDataSerializer.Write(o, d.datas);
		StringSerializer.Write(o, d.description);
		StringSerializer.Write(o, d.expression);
		o.Write(d.id);
		StringSerializer.Write(o, d.text);
		// The enum is stored as its int value and Read casts that int back, so renumbering the
		// enum changes what stored data means.
		o.Write((int)d.usage);
	}
	public static Metadata.StageAchievementTemplate Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageAchievementTemplate a=new Metadata.StageAchievementTemplate();
		a.datas = ArrayStageAchievementTemplate_AchievementDataSerializer.Read(o);
		a.description = StringSerializer.Read(o);
		a.expression = StringSerializer.Read(o);
		a.id = o.ReadInt32();
		a.text = StringSerializer.Read(o);
		a.usage = (Metadata.AchievementUsageType.UsageType)o.ReadInt32();
		return a;
	}

}

}
