/*
 * Serializes fight settings: a presence byte, an array of attribute buffs via
 * ArrayConfRealFightAttributeBuffSerializer, then a float, a bool, a float and a bool. Booleans
 * take one byte each, so the fixed tail after the array is 10 bytes (4 + 1 + 4 + 1).
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FightSettingParamsSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FightSettingParams)(o)));
        }
        
        public static FightSettingParams Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FightSettingParams _dut = new FightSettingParams();
            // The buff array comes first and has variable length, so the scalar fields can be
            // located only after reading it fully.
            _dut.attributeBuff = ArrayConfRealFightAttributeBuffSerializer.Read(o);
            _dut.beatBackFactor = o.ReadSingle();
            // ReadBoolean treats any nonzero byte as true, while Write emits only 1 or 0.
            _dut.cast_eidolon_skill = o.ReadBoolean();
            _dut.eidolon_damage_factor = o.ReadSingle();
            _dut.enablePVPDamageFactor = o.ReadBoolean();
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FightSettingParams d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfRealFightAttributeBuffSerializer.Write(o, d.attributeBuff);
            o.Write(d.beatBackFactor);
            o.Write(d.cast_eidolon_skill);
            o.Write(d.eidolon_damage_factor);
            o.Write(d.enablePVPDamageFactor);
        }
    }
}
