/*
 * Serializes a stage indicator after a presence flag. The nested main-town metadata, the position
 * vector and the unit data go to their own serializers, while the offset and the use-stage-unit
 * flag are written directly.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageIndicatorMetadataSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageIndicatorMetadata)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageIndicatorMetadata d){
		o.Write(d!=null);
		if(d==null)return;
		MainTownIndicatorMetadataSerializer.Write(o, d.maintownMetaData);
		o.Write(d.offset);
		FFVector3Serializer.Write(o, d.position);
		ObjectDataSerializer.Write(o, d.stageUnitData);
		o.Write(d.useStageUnit);
	}
	public static Metadata.StageIndicatorMetadata Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageIndicatorMetadata a=new Metadata.StageIndicatorMetadata();
		a.maintownMetaData = MainTownIndicatorMetadataSerializer.Read(o);
		// Read takes offset back as a 4-byte float, so the field must stay a float for Write to
		// emit matching bytes.
		a.offset = o.ReadSingle();
		a.position = FFVector3Serializer.Read(o);
		a.stageUnitData = ObjectDataSerializer.Read(o);
		a.useStageUnit = o.ReadBoolean();
		return a;
	}

}

}
