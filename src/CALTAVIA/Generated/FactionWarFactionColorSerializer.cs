/*
 * Serializes a faction color entry as a presence byte followed by two strings, colorValue then
 * spriteName, each encoded by StringSerializer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using FactionWarFactionColor = FactionWarFactionColor;
    
    
    public class FactionWarFactionColorSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FactionWarFactionColor)(o)));
        }
        
        public static FactionWarFactionColor Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FactionWarFactionColor _dut = new FactionWarFactionColor();
            // StringSerializer owns the string layout and this reader only fixes the order, so
            // swapping these two lines without doing the same in Write would put the sprite name
            // into colorValue.
            _dut.colorValue = StringSerializer.Read(o);
            _dut.spriteName = StringSerializer.Read(o);
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FactionWarFactionColor d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.colorValue);
            StringSerializer.Write(o, d.spriteName);
        }
    }
}
