/*
 * Serializes the wedding constants and their ceremony entries. ConfWeddingConstSerializer writes a
 * presence flag, two costs, six Int32 settings around a path-find target, and finally the ceremony
 * array through its array serializer. Each class has a binary Write/Read pair used through
 * IConfigSerializer and a LuaWrite that emits the same sequence through the nested LuaWrite
 * variants.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;

public class ConfWeddingConstSerializer : IConfigSerializer {
	/// <summary>
	/// Same field order as Write below. Only the nested costs, the path-find target and the
	/// ceremony array switch to their LuaWrite variants.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.LuaWrite(o, d.divorcecost);
		ConfCostSerializer.LuaWrite(o, d.engage_cost);
		o.Write(d.engage_timeout);
		o.Write(d.inamorato_daily_task_tab);
		ConfPathFindSerializer.LuaWrite(o, d.love_npc);
		o.Write(d.max_ring_exp_history);
		o.Write(d.min_closeness);
		o.Write(d.remarry_interval);
		o.Write(d.wedding_confirm_timeout);
		ArrayConfWeddingConst_ConfWeddingCeremonySerializer.LuaWrite(o, d.weddingceremonys);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWeddingConst)o);
	}

	/// <summary>
	/// divorcecost and engage_cost are both ConfCost values read back to back. Swapping them in
	/// either Read or Write would go unnoticed at runtime and exchange the two costs.
	/// </summary>
	public static ConfWeddingConst Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWeddingConst d = new ConfWeddingConst();
			d.divorcecost = ConfCostSerializer.Read(o);
			d.engage_cost = ConfCostSerializer.Read(o);
			d.engage_timeout = o.ReadInt32();
			d.inamorato_daily_task_tab = o.ReadInt32();
			d.love_npc = ConfPathFindSerializer.Read(o);
			d.max_ring_exp_history = o.ReadInt32();
			d.min_closeness = o.ReadInt32();
			d.remarry_interval = o.ReadInt32();
			d.wedding_confirm_timeout = o.ReadInt32();
			// The ceremony array is the last field, so whatever follows a ConfWeddingConst in the
			// stream begins right after the bytes that array serializer consumes.
			d.weddingceremonys = ArrayConfWeddingConst_ConfWeddingCeremonySerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWeddingConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.Write(o, d.divorcecost);
		ConfCostSerializer.Write(o, d.engage_cost);
		o.Write(d.engage_timeout);
		o.Write(d.inamorato_daily_task_tab);
		ConfPathFindSerializer.Write(o, d.love_npc);
		o.Write(d.max_ring_exp_history);
		o.Write(d.min_closeness);
		o.Write(d.remarry_interval);
		o.Write(d.wedding_confirm_timeout);
		ArrayConfWeddingConst_ConfWeddingCeremonySerializer.Write(o, d.weddingceremonys);
	}
}



/// <summary>
/// Encodes one ceremony entry: a cost, a single failed_bonus, a guest_bonus array, then the guest
/// count, name and scene id.
/// </summary>
public class ConfWeddingConst_ConfWeddingCeremonySerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingConst.ConfWeddingCeremony d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.LuaWrite(o, d.cost);
		ConfBonusSerializer.LuaWrite(o, d.failed_bonus);
		ArrayConfBonusSerializer.LuaWrite(o, d.guest_bonus);
		o.Write(d.guest_count);
		StringSerializer.LuaWrite(o, d.name);
		o.Write(d.weddingSceneId);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfWeddingConst.ConfWeddingCeremony)o);
	}

	/// <summary>
	/// failed_bonus goes through ConfBonusSerializer while guest_bonus goes through the array
	/// variant. Mixing them up would desynchronise every later field.
	/// </summary>
	public static ConfWeddingConst.ConfWeddingCeremony Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfWeddingConst.ConfWeddingCeremony d = new ConfWeddingConst.ConfWeddingCeremony();
			d.cost = ConfCostSerializer.Read(o);
			d.failed_bonus = ConfBonusSerializer.Read(o);
			d.guest_bonus = ArrayConfBonusSerializer.Read(o);
			d.guest_count = o.ReadInt32();
			d.name = StringSerializer.Read(o);
			d.weddingSceneId = o.ReadInt32();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfWeddingConst.ConfWeddingCeremony d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.Write(o, d.cost);
		ConfBonusSerializer.Write(o, d.failed_bonus);
		ArrayConfBonusSerializer.Write(o, d.guest_bonus);
		o.Write(d.guest_count);
		StringSerializer.Write(o, d.name);
		o.Write(d.weddingSceneId);
	}
}

}
