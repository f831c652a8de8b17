/*
 * Serializes battle settings that bundle camera and fight parameters: a presence byte, then the
 * camera block from CameraSettingParamsSerializer and the fight block from
 * FightSettingParamsSerializer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    
    
    public class FactionBattleSettingParamsSerializer : IConfigSerializer {
        
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        
        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((FactionBattleSettingParams)(o)));
        }
        
        public static FactionBattleSettingParams Read(BinaryReader o) {
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            FactionBattleSettingParams _dut = new FactionBattleSettingParams();
            // Each nested Read consumes its own bytes, and FightSettingParamsSerializer's starts
            // with its own presence flag, so camera must come before fight to match Write.
            _dut.camera = CameraSettingParamsSerializer.Read(o);
            _dut.fight = FightSettingParamsSerializer.Read(o);
            return _dut;
        }
        
        public static void Write(BinaryWriter o, FactionBattleSettingParams d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            CameraSettingParamsSerializer.Write(o, d.camera);
            FightSettingParamsSerializer.Write(o, d.fight);
        }
    }
}
