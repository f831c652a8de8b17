/*
 * Serializes augite star rows as a presence flag, the added team attribute pack array, the cost
 * array, then the id. LuaWrite keeps the same order as Write but routes both arrays through the
 * LuaWrite variants of their serializers.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Augite.augite_star的序列化
		
	public class ConfAugiteStarSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfAugiteStar d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.add_team_attrs);
			ArrayConfCostSerializer.LuaWrite(o, d.costs);
			// The id comes last in all three methods, after both variable-length arrays.
			o.Write(d.id);
		}

		public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAugiteStar)o);}
		public static ConfAugiteStar Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAugiteStar a = new ConfAugiteStar();
			a.add_team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			a.costs = ArrayConfCostSerializer.Read(o);
			a.id = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAugiteStar d)
		{
			o.Write(d != null );
	if( d == null ) return;
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.add_team_attrs);
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.id);
		}
	}
	
}
