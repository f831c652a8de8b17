/*
 * Stores a ConfWeddingDrawBonus as a presence flag, a ConfBonus and a four-byte Int32 weight.
 * Binary Write/Read sit behind IConfigSerializer, and LuaWrite emits the same order.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfWeddingDrawBonusSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingDrawBonus d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfBonusSerializer.LuaWrite(o, d.bonus);
		o.Write(d.weight);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWeddingDrawBonus)o);
	}

	/// <summary>
	/// A false flag returns null after one byte. Otherwise weight is read only after
	/// ConfBonusSerializer has consumed the whole bonus.
	/// </summary>
	public static ConfWeddingDrawBonus Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWeddingDrawBonus d = new ConfWeddingDrawBonus();
			d.bonus = ConfBonusSerializer.Read(o);
			d.weight = o.ReadInt32();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWeddingDrawBonus d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfBonusSerializer.Write(o, d.bonus);
		o.Write(d.weight);
	}
}

}
