/*
 * Converts SpecialWeight objects to and from a binary stream as a presence flag followed by
 * interval and then weight. A null value is written as a single false, and Read returns null when
 * it reads that false.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;


public class SpecialWeightSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (SpecialWeight)o);
	}
	

	/// <summary>
	/// Emits exactly the same bytes as Write, so output from either method can be read back by
	/// Read.
	/// </summary>
	public static void LuaWrite(BinaryWriter o, SpecialWeight d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.interval);
		o.Write(d.weight);
	}
	public static SpecialWeight Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		SpecialWeight a=new SpecialWeight();
		a.interval = o.ReadInt32();
		a.weight = o.ReadInt32();
		return a;
	}

	public static void Write(BinaryWriter o, SpecialWeight d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.interval);
		o.Write(d.weight);
	}

}

}
