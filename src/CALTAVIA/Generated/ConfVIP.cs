/*
 * Serializes the VIP configuration types: the constant block, the per-level record with its nested
 * gift and privilege entries, and the inheritance records. Each type is written as a presence flag
 * followed by its fields in a fixed order, with nested objects and arrays delegated to their own
 * serializers. A ConfVIP write therefore cascades into the gift and privilege serializers. Six of
 * the ten classes offer a Write/Read pair through IConfigSerializer plus a LuaWrite that emits the
 * same field sequence through the nested LuaWrite variants. The four inheritance serializers
 * provide LuaWrite only.
 */
namespace CALTAVIA.Generated {
using CALTAVIA;



public class ConfVIPConstSerializer : IConfigSerializer {
	/// <summary>
	/// Emits the same flag and field order as Write below. Only the string array goes through
	/// ArrayStringSerializer.LuaWrite instead of Write.
	/// </summary>
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.ConversionUseMultiply);
		o.Write(d.OneMoneyRelatedVipExp);
		o.Write(d.PrivilegePreviewLevelDiff);
		ArrayStringSerializer.LuaWrite(o, d.chargeIOSTutorialBgs);
	}

	/// <summary>
	/// Returns null, so no per-field metadata is offered through the interface.
	/// </summary>
	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	/// <summary>
	/// The object is cast to ConfVIPConst before delegating, and any other type raises
	/// InvalidCastException. A null object passes the cast and is written as a single false byte.
	/// </summary>
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIPConst)o);
	}

	/// <summary>
	/// Example layout for a non-null value: one presence byte, one byte for ConversionUseMultiply,
	/// then four bytes each for the two Int32 fields. Whatever ArrayStringSerializer writes
	/// follows, so the array starts at byte offset 10. Reading must follow that exact sequence.
	/// </summary>
	public static ConfVIPConst Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIPConst d = new ConfVIPConst();
			d.ConversionUseMultiply = o.ReadBoolean();
			d.OneMoneyRelatedVipExp = o.ReadInt32();
			d.PrivilegePreviewLevelDiff = o.ReadInt32();
			d.chargeIOSTutorialBgs = ArrayStringSerializer.Read(o);
			return d;
		}
	}
	
	/// <summary>
	/// Mirrors LuaWrite above except for the string-array call. A null ConfVIPConst writes a single
	/// false byte.
	/// </summary>
	public static void Write (System.IO.BinaryWriter o, ConfVIPConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.ConversionUseMultiply);
		o.Write(d.OneMoneyRelatedVipExp);
		o.Write(d.PrivilegePreviewLevelDiff);
		ArrayStringSerializer.Write(o, d.chargeIOSTutorialBgs);
	}
}


/// <summary>
/// Has LuaWrite only and does not implement IConfigSerializer, so it cannot be used through that
/// interface.
/// </summary>
public class ConfVIPInheritConstSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPInheritConst d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfVIPInheritConst_ActivityBindEffectTimeSerializer.LuaWrite(o, d.bind_effect_times);
		o.Write(d.vip_exp_inherit_factor);
		o.Write(d.vip_exp_min);
	}
}



public class ConfVIPInheritConst_ActivityBindEffectTimeSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPInheritConst.ActivityBindEffectTime d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.activity_id);
		// bind_time is not written directly. It is first converted by TimeUtil.DateToCTime, and
		// the number of bytes written depends on the type that call returns.
		o.Write(TimeUtil.DateToCTime(d.bind_time));
	}
}



public class ConfVIPInheritDirectlyAwardSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPInheritDirectlyAward d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
		o.Write(d.history_vip_exp);
		o.Write(d.id);
	}
}



/// <summary>
/// Like the directly-awarded record, it starts with the bonus array. It then inserts desc before
/// history_vip_exp and appends role_level after id, so the two byte layouts are not
/// interchangeable.
/// </summary>
public class ConfVIPInheritLevelAwardSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPInheritLevelAward d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
		StringSerializer.LuaWrite(o, d.desc);
		o.Write(d.history_vip_exp);
		o.Write(d.id);
		o.Write(d.role_level);
	}
}



/// <summary>
/// The per-level VIP record. Its four gift fields are single objects handled by the
/// ConfVIP_*GiftSerializer classes below, while privileges is an array.
/// </summary>
public class ConfVIPSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.chatNameVipEmoticonid);
		ConfVIP_DailyGiftSerializer.LuaWrite(o, d.daily_gifts);
		StringSerializer.LuaWrite(o, d.desc);
		ConfVIP_FreeGiftSerializer.LuaWrite(o, d.free_gifts);
		StringSerializer.LuaWrite(o, d.iconFrameSpriteName);
		StringSerializer.LuaWrite(o, d.iconVipTagSpriteName);
		o.Write(d.level);
		ConfVIP_LevelGiftSerializer.LuaWrite(o, d.level_gifts);
		ArrayConfVIP_PrivilegeSerializer.LuaWrite(o, d.privileges);
		o.Write(d.req_exp);
		o.Write(d.showChatNameVipIcon);
		o.Write(d.showVipIconFrame);
		ConfVIP_WeeklyGiftSerializer.LuaWrite(o, d.weekly_gifts);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP)o);
	}

	/// <summary>
	/// Each nested gift Read consumes its own presence flag, so a gift field that was null when
	/// written comes back as null rather than as an empty object. For example, a null daily_gifts
	/// occupies one false byte right after the four-byte chatNameVipEmoticonid.
	/// </summary>
	public static ConfVIP Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP d = new ConfVIP();
			d.chatNameVipEmoticonid = o.ReadInt32();
			d.daily_gifts = ConfVIP_DailyGiftSerializer.Read(o);
			d.desc = StringSerializer.Read(o);
			d.free_gifts = ConfVIP_FreeGiftSerializer.Read(o);
			d.iconFrameSpriteName = StringSerializer.Read(o);
			d.iconVipTagSpriteName = StringSerializer.Read(o);
			d.level = o.ReadInt32();
			d.level_gifts = ConfVIP_LevelGiftSerializer.Read(o);
			d.privileges = ArrayConfVIP_PrivilegeSerializer.Read(o);
			d.req_exp = o.ReadInt32();
			d.showChatNameVipIcon = o.ReadBoolean();
			d.showVipIconFrame = o.ReadBoolean();
			d.weekly_gifts = ConfVIP_WeeklyGiftSerializer.Read(o);
			return d;
		}
	}
	
	/// <summary>
	/// Write must keep the field order of Read above and of LuaWrite. A new field has to be
	/// inserted at the same position in all three methods.
	/// </summary>
	public static void Write (System.IO.BinaryWriter o, ConfVIP d) {
		o.Write(d != null);
		if(d == null) return;
		
		o.Write(d.chatNameVipEmoticonid);
		ConfVIP_DailyGiftSerializer.Write(o, d.daily_gifts);
		StringSerializer.Write(o, d.desc);
		ConfVIP_FreeGiftSerializer.Write(o, d.free_gifts);
		StringSerializer.Write(o, d.iconFrameSpriteName);
		StringSerializer.Write(o, d.iconVipTagSpriteName);
		o.Write(d.level);
		ConfVIP_LevelGiftSerializer.Write(o, d.level_gifts);
		ArrayConfVIP_PrivilegeSerializer.Write(o, d.privileges);
		o.Write(d.req_exp);
		o.Write(d.showChatNameVipIcon);
		o.Write(d.showVipIconFrame);
		ConfVIP_WeeklyGiftSerializer.Write(o, d.weekly_gifts);
	}
}



/// <summary>
/// Wraps a single bonus array. An instance whose items is null still writes a true flag, and what
/// follows for the array is up to ArrayConfBonusSerializer.
/// </summary>
public class ConfVIP_DailyGiftSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.DailyGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.LuaWrite(o, d.items);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP.DailyGift)o);
	}

	public static ConfVIP.DailyGift Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP.DailyGift d = new ConfVIP.DailyGift();
			d.items = ArrayConfBonusSerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfVIP.DailyGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.Write(o, d.items);
	}
}



/// <summary>
/// Same shape as the daily gift (presence flag plus items array), so the two types have identical
/// byte layouts. Only the calling field decides which one is read.
/// </summary>
public class ConfVIP_FreeGiftSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.FreeGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.LuaWrite(o, d.items);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP.FreeGift)o);
	}

	public static ConfVIP.FreeGift Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP.FreeGift d = new ConfVIP.FreeGift();
			d.items = ArrayConfBonusSerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfVIP.FreeGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ArrayConfBonusSerializer.Write(o, d.items);
	}
}



public class ConfVIP_LevelGiftSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.LevelGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.LuaWrite(o, d.cost);
		ArrayConfBonusSerializer.LuaWrite(o, d.items);
		o.Write(d.original_price);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP.LevelGift)o);
	}

	public static ConfVIP.LevelGift Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP.LevelGift d = new ConfVIP.LevelGift();
			d.cost = ConfCostSerializer.Read(o);
			d.items = ArrayConfBonusSerializer.Read(o);
			d.original_price = o.ReadInt32();
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfVIP.LevelGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.Write(o, d.cost);
		ArrayConfBonusSerializer.Write(o, d.items);
		o.Write(d.original_price);
	}
}



public class ConfVIP_PrivilegeSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.Privilege d) {
		o.Write(d != null);
		if(d == null) return;
		
		StringSerializer.LuaWrite(o, d.desc);
		o.Write(d.is_new);
		o.Write(d.req_level);
		ArrayShopTypeSerializer.LuaWrite(o, d.shop_types);
		o.Write((int)d.type);
		o.Write(d.value);
		ArrayInt32Serializer.LuaWrite(o, d.values);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP.Privilege)o);
	}

	public static ConfVIP.Privilege Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP.Privilege d = new ConfVIP.Privilege();
			d.desc = StringSerializer.Read(o);
			d.is_new = o.ReadBoolean();
			d.req_level = o.ReadInt32();
			d.shop_types = ArrayShopTypeSerializer.Read(o);
			// The type enum is stored as its Int32 value and cast back unchecked, so numbers
			// without a ConfVIP.PrivilegeType member survive a round trip unchanged.
			d.type = (ConfVIP.PrivilegeType)o.ReadInt32();
			d.value = o.ReadInt32();
			d.values = ArrayInt32Serializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfVIP.Privilege d) {
		o.Write(d != null);
		if(d == null) return;
		
		StringSerializer.Write(o, d.desc);
		o.Write(d.is_new);
		o.Write(d.req_level);
		ArrayShopTypeSerializer.Write(o, d.shop_types);
		o.Write((int)d.type);
		o.Write(d.value);
		ArrayInt32Serializer.Write(o, d.values);
	}
}



public class ConfVIP_WeeklyGiftSerializer : IConfigSerializer {
	public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.WeeklyGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.LuaWrite(o, d.cost);
		StringSerializer.LuaWrite(o, d.desc);
		ArrayConfBonusSerializer.LuaWrite(o, d.items);
	}

	public ConfigFieldInfo[] Fields {
		get {return null;}
	}
	
	object IConfigSerializer.Read (System.IO.BinaryReader reader) {
		return Read(reader);
	}
	
	void IConfigSerializer.Write (System.IO.BinaryWriter writer, object o) {
		Write(writer, (ConfVIP.WeeklyGift)o);
	}

	/// <summary>
	/// Order is cost, desc, items. Unlike LevelGift there is no trailing price, and desc sits
	/// between the cost and the bonus array.
	/// </summary>
	public static ConfVIP.WeeklyGift Read(System.IO.BinaryReader o) {
		if(!o.ReadBoolean()) return null;
		else {
			ConfVIP.WeeklyGift d = new ConfVIP.WeeklyGift();
			d.cost = ConfCostSerializer.Read(o);
			d.desc = StringSerializer.Read(o);
			d.items = ArrayConfBonusSerializer.Read(o);
			return d;
		}
	}
	
	public static void Write (System.IO.BinaryWriter o, ConfVIP.WeeklyGift d) {
		o.Write(d != null);
		if(d == null) return;
		
		ConfCostSerializer.Write(o, d.cost);
		StringSerializer.Write(o, d.desc);
		ArrayConfBonusSerializer.Write(o, d.items);
	}
}

}
