/*
 * Serializes a stage unit's placement after a presence flag: group and id as ints, the orientation
 * and position vectors through FFVector3Serializer, and an int-coded unit type.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageUnitMetadataSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (Metadata.StageUnitMetadata)o);
	}
	

	public static void Write(BinaryWriter o, Metadata.StageUnitMetadata d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.group);
		o.Write(d.id);
		FFVector3Serializer.Write(o, d.orientation);
		FFVector3Serializer.Write(o, d.position);
		o.Write((int)d.type);
	}
	public static Metadata.StageUnitMetadata Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		Metadata.StageUnitMetadata a=new Metadata.StageUnitMetadata();
		a.group = o.ReadInt32();
		a.id = o.ReadInt32();
		// Orientation comes before position on both sides. Because the two share a serializer,
		// swapping the order on one side only would read back without error but with the two
		// vectors exchanged.
		a.orientation = FFVector3Serializer.Read(o);
		a.position = FFVector3Serializer.Read(o);
		a.type = (Metadata.StageUnitMetadataType)o.ReadInt32();
		return a;
	}

}

}
