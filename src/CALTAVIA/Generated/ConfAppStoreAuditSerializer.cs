/*
 * Serializes app-store audit module records as a presence flag plus three 32-bit integers, with
 * the module type enum written as its int value; a non-null record takes 13 bytes and a null one
 * takes 1 byte.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	//AppStoreAudit.AppStoreAudit的序列化
	public class ConfAppStoreAuditSerializer : IConfigSerializer
    {
        /// <summary>
        /// 增加代码自动生成苹果商店审核模块表
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfAppStoreAudit d)
        {
            // LuaWrite writes exactly the same bytes as Write, so Read can read the output of
            // either method.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.moduleId);
            o.Write((int)d.type);
        }

        public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) {return Read(reader);}
		void IConfigSerializer.Write(BinaryWriter writer, object o){Write(writer, (ConfAppStoreAudit)o);}
		public static ConfAppStoreAudit Read(BinaryReader o)
		{
		if(!o.ReadBoolean()) return null;
			ConfAppStoreAudit a = new ConfAppStoreAudit();
			a.id = o.ReadInt32();
			a.moduleId = o.ReadInt32();
			// An int with no matching ModuleType member is still cast without error.
			a.type = (ConfAppStoreAudit.ModuleType)o.ReadInt32();
			return a;
		}

		public static void Write(BinaryWriter o, ConfAppStoreAudit d)
		{
			o.Write(d != null );
	if( d == null ) return;
			o.Write(d.id);
			o.Write(d.moduleId);
			o.Write((int)d.type);
		}
	}
	
}
