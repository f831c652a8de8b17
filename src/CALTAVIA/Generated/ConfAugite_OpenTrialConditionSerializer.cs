/*
 * Serializes the condition that opens an augite trial as a presence flag plus three ints: the
 * condition type enum, key and param. LuaWrite and Write produce the same 13 bytes for a non-null
 * condition, because all three fields are primitives written directly.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//Augite.augite.open_trail_condition的序列化
	
	public class ConfAugite_OpenTrialConditionSerializer : IConfigSerializer
    {
        /// <summary>
        /// 增加代码自动生成ConfAugite表
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfAugite.OpenTrialCondition d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write((int)d.condition_type);
            o.Write(d.key);
            o.Write(d.param);
        }
        public ConfigFieldInfo[] Fields {get{return null;}}
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAugite.OpenTrialCondition)o);}
		public static ConfAugite.OpenTrialCondition Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAugite.OpenTrialCondition a = new ConfAugite.OpenTrialCondition();
			// Any int is cast into OpenTrialConditionType without a check, so undefined values
			// load as unnamed members.
			a.condition_type = (ConfAugite.OpenTrialConditionType)o.ReadInt32();
			a.key = o.ReadInt32();
			a.param = o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAugite.OpenTrialCondition d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write((int)d.condition_type);
			o.Write(d.key);
			o.Write(d.param);
		}
	}
	
}
