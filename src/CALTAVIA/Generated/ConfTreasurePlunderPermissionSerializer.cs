/// <summary>
/// Config serializer 'ConfTreasurePlunderPermission'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTreasurePlunderPermissionSerializer : IConfigSerializer
    {
        /// <summary>
        /// Get the fields information of the configuration.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfTreasurePlunderPermission)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTreasurePlunderPermission object.
        /// </summary>
        public static ConfTreasurePlunderPermission Read(BinaryReader o) {
            // A false flag yields null with no further bytes consumed.
            if (!o.ReadBoolean()) return null;
            
            ConfTreasurePlunderPermission d =new ConfTreasurePlunderPermission();
            // level then vip_level, both Int32, in the same order as Write.
            d.level = o.ReadInt32();
            d.vip_level = o.ReadInt32();
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTreasurePlunderPermission object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTreasurePlunderPermission d)
        {
            o.Write(d!=null);
            if(d==null) return;
            
            o.Write(d.level);
            o.Write(d.vip_level);
        }
    }
}
