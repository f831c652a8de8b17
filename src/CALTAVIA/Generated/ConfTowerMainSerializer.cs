/// <summary>
/// Config serializer 'ConfTowerMain'.
/// 
/// Do not modify any content of the file manually, unless that you know what you're doing.
/// </summary>
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfTowerMainSerializer : IConfigSerializer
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
            Write(writer, (ConfTowerMain)o);
        }
        
        
        /// <summary>
        /// Read an entry of ConfTowerMain object.
        /// </summary>
        public static ConfTowerMain Read(BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            
            ConfTowerMain d =new ConfTowerMain();
            // Order here must mirror Write: array, two ints, string, three ints, array. Any change
            // to one side must be made to the other.
            d.dropTowerBuffers = ArrayInt32Serializer.Read(o);
            d.dungeonId = o.ReadInt32();
            d.hard_dungeonId = o.ReadInt32();
            d.icon = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.showPanelPosX = o.ReadInt32();
            d.towerRobotIds = ArrayInt32Serializer.Read(o);
            return d;
        }
        
        /// <summary>
        /// Write an entry of ConfTowerMain object.
        /// </summary>
        public static void Write(BinaryWriter o, ConfTowerMain d)
        {
            // A null record costs one byte (false) and writes no fields.
            o.Write(d!=null);
            if(d==null) return;
            
            // Both int arrays and the string delegate to their own serializers, which define their
            // length prefix and null handling; this method only fixes their position in the
            // sequence.
            ArrayInt32Serializer.Write(o, d.dropTowerBuffers);
            o.Write(d.dungeonId);
            o.Write(d.hard_dungeonId);
            StringSerializer.Write(o, d.icon);
            o.Write(d.id);
            o.Write(d.showPanelPosX);
            ArrayInt32Serializer.Write(o, d.towerRobotIds);
        }
    }
}
