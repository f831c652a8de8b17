/*
 * Handles StageUnitDestroyEventValue, which carries no data, by storing only whether the value was
 * null. Read constructs a new empty instance when the flag is true and returns null otherwise.
 */
using Metadata;
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StageUnitDestroyEventValueSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (StageUnitDestroyEventValue)o);
	}
	

	public static void Write(BinaryWriter o, StageUnitDestroyEventValue d){
		o.Write(d!=null);
		if(d==null)return;
	}
	public static StageUnitDestroyEventValue Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		StageUnitDestroyEventValue a=new StageUnitDestroyEventValue();
		return a;
	}

}

}
