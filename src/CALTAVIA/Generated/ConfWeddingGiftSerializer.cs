/*
 * Serializes ConfWeddingGift behind a presence flag as two strings, a cost and three numbers. They
 * are interleaved in a fixed order shared by LuaWrite, Write and Read, and the binary pair is also
 * reachable through IConfigSerializer.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfWeddingGiftSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		StringSerializer.LuaWrite(o, d.actionName);
		o.Write(d.contribution);
		ConfCostSerializer.LuaWrite(o, d.cost);
		StringSerializer.LuaWrite(o, d.effect);
		o.Write(d.limit_times);
		o.Write(d.time);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWeddingGift)o);
	}

	public static ConfWeddingGift Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWeddingGift d = new ConfWeddingGift();
			d.actionName = StringSerializer.Read(o);
			d.contribution = o.ReadInt32();
			d.cost = ConfCostSerializer.Read(o);
			d.effect = StringSerializer.Read(o);
			d.limit_times = o.ReadInt32();
			// time is the only Single in the record and is read with ReadSingle. Reading it as
			// Int32 would give a different number for the same four bytes.
			d.time = o.ReadSingle();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWeddingGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		StringSerializer.Write(o, d.actionName);
		o.Write(d.contribution);
		ConfCostSerializer.Write(o, d.cost);
		StringSerializer.Write(o, d.effect);
		o.Write(d.limit_times);
		o.Write(d.time);
	}
}

}
