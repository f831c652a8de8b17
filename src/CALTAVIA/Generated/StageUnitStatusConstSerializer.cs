/*
 * Serializes a stage unit status constant. After a presence flag come the disappear time and the
 * life time as 4-byte floats, with the graphics path string between them.
 */
namespace CALTAVIA.Generated{
using System.IO;

using UnityEngine;

using CodeDom=CALTAVIA.Generated;

public class StageUnitStatusConstSerializer: IConfigSerializer
{
	public ConfigFieldInfo[] Fields{get{
		return null;
	}}
	
	object IConfigSerializer.Read(BinaryReader reader){
		return Read(reader);
	}
	
	void IConfigSerializer.Write(BinaryWriter writer, object o){
		Write(writer, (StageUnitStatusConst)o);
	}
	

	public static void Write(BinaryWriter o, StageUnitStatusConst d){
		o.Write(d!=null);
		if(d==null)return;
		o.Write(d.disappearTime);
		StringSerializer.Write(o, d.gfxPath);
		o.Write(d.lifeTime);
	}
	/// <summary>
	/// A false first flag means a null was written, and no further bytes are read for this object.
	/// </summary>
	public static StageUnitStatusConst Read(BinaryReader o){
		if(!o.ReadBoolean())return null;
		StageUnitStatusConst a=new StageUnitStatusConst();
		a.disappearTime = o.ReadSingle();
		a.gfxPath = StringSerializer.Read(o);
		a.lifeTime = o.ReadSingle();
		return a;
	}

}

}
