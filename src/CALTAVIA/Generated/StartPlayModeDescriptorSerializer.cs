/*
 * Serializes a StartPlayModeDescriptor as a presence flag, an int layer and the useLuaImpl bool,
 * which Read takes back in the same order. A null descriptor is written as one false flag.
 */
using Metadata;
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class StartPlayModeDescriptorSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (StartPlayModeDescriptor)o);
	}
	

	public static void Write(BinaryWriter o, StartPlayModeDescriptor d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.layer);
		o.Write(d.useLuaImpl);
	}
	public static StartPlayModeDescriptor Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		StartPlayModeDescriptor a=new StartPlayModeDescriptor();
		a.layer = o.ReadInt32();
		a.useLuaImpl = o.ReadBoolean();
		return a;
	}

}

}
