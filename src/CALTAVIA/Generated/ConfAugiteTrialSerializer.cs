/*
 * Reads and writes augite trial rows as nine fields after a presence flag: ids and the challenge
 * count as ints, a background texture string, and arrays of bonuses, costs, dungeon ids and their
 * triple variants. Write pairs with Read, while LuaWrite follows the same order but hands strings
 * and arrays to the LuaWrite methods of their serializers. Changing the order in one method
 * without the others breaks whichever reader consumes that output.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Augite.augite_trial的序列化
		
	public class ConfAugiteTrialSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfAugiteTrial d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.augite_id);
			StringSerializer.LuaWrite(o, d.background_texture);
			// bonuses and triple_bonuses share ArrayConfBonusSerializer, and costs and
			// triple_costs share ArrayConfCostSerializer, so a format change in either serializer
			// affects both fields of its pair.
			ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
			o.Write(d.challenge_count);
			ArrayConfCostSerializer.LuaWrite(o, d.costs);
			ArrayInt32Serializer.LuaWrite(o, d.dungeon_ids);
			o.Write(d.id);
			ArrayConfBonusSerializer.LuaWrite(o, d.triple_bonuses);
			ArrayConfCostSerializer.LuaWrite(o, d.triple_costs);
		}

		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAugiteTrial)o);}
		public static ConfAugiteTrial Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAugiteTrial a = new ConfAugiteTrial();
			a.augite_id = o.ReadInt32();
			a.background_texture = StringSerializer.Read(o);
			a.bonuses = ArrayConfBonusSerializer.Read(o);
			a.challenge_count = o.ReadInt32();
			a.costs = ArrayConfCostSerializer.Read(o);
			a.dungeon_ids = ArrayInt32Serializer.Read(o);
			a.id = o.ReadInt32();
			a.triple_bonuses = ArrayConfBonusSerializer.Read(o);
			a.triple_costs = ArrayConfCostSerializer.Read(o);
			return a;
		}

		public static void Write(BinaryWriter o, ConfAugiteTrial d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.augite_id);
			StringSerializer.Write(o, d.background_texture);
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.challenge_count);
			ArrayConfCostSerializer.Write(o, d.costs);
			ArrayInt32Serializer.Write(o, d.dungeon_ids);
			o.Write(d.id);
			ArrayConfBonusSerializer.Write(o, d.triple_bonuses);
			ArrayConfCostSerializer.Write(o, d.triple_costs);
		}
	}
	
}
