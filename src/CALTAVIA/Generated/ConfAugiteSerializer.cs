/*
 * Serializes augite rows in two ways that share one field order. Write, which pairs with Read,
 * uses the Write methods of the string, int array, attribute pack and nested condition
 * serializers, while LuaWrite emits the same fields through those serializers' LuaWrite methods.
 * Primitive fields are written the same way by both, so any difference in output comes only from
 * the delegated LuaWrite variants. A null row is a single false byte in either path.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Augite.Augite的序列化
	public class ConfAugiteSerializer : IConfigSerializer
    {
        /// <summary>
        /// 增加代码自动生成ConfAugite表
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfAugite d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.anim_id);
            o.Write(d.fake_hero_id);
            o.Write(d.hero_id);
            StringSerializer.LuaWrite(o, d.icon);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            // The nested open-trial condition writes its own presence flag, so a null condition
            // still takes one byte here.
            ConfAugite_OpenTrialConditionSerializer.LuaWrite(o, d.open_trail_condition);
            ArrayInt32Serializer.LuaWrite(o, d.stars);
            ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.team_attrs);
            o.Write(d.trail_id);
            o.Write(d.tryout_dungeon_id);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAugite)o);}
		public static ConfAugite Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAugite a = new ConfAugite();
			a.anim_id = o.ReadInt32();
			a.fake_hero_id = o.ReadInt32();
			a.hero_id = o.ReadInt32();
			a.icon = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.name = StringSerializer.Read(o);
			// Read mirrors Write, not LuaWrite; it can read LuaWrite output only where each
			// delegated LuaWrite writes the same bytes as its Write.
			a.open_trail_condition = ConfAugite_OpenTrialConditionSerializer.Read(o);
			a.stars = ArrayInt32Serializer.Read(o);
			a.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			a.trail_id = o.ReadInt32();
			a.tryout_dungeon_id = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAugite d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.anim_id);
			o.Write(d.fake_hero_id);
			o.Write(d.hero_id);
			StringSerializer.Write(o, d.icon);
			o.Write(d.id);
			StringSerializer.Write(o, d.name);
			ConfAugite_OpenTrialConditionSerializer.Write(o, d.open_trail_condition);
			ArrayInt32Serializer.Write(o, d.stars);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
			o.Write(d.trail_id);
			o.Write(d.tryout_dungeon_id);
		}
	}
	
}
