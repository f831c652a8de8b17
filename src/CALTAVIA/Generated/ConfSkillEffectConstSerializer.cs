/*
 * Serializes the skill effect constants as a presence flag followed by eight SkillEffectSetting
 * values, each handled by SkillEffectSettingSerializer. Because every field has the same type, the
 * order of the eight calls is the only thing that ties a stored setting to its field. Read and
 * Write list them in the same sequence, and the explicit IConfigSerializer members forward to
 * these static methods.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSkillEffectConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast requires a ConfSkillEffectConst or null, and null produces the single false
        /// flag byte.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSkillEffectConst)o); }
        public static ConfSkillEffectConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSkillEffectConst a = new ConfSkillEffectConst();
                // Swapping two of these lines in Read or Write would not cause a read error. The
                // settings would load into the wrong fields without any sign, so any change must
                // be made in both methods.
                a.camera_damping = SkillEffectSettingSerializer.Read(o);
                a.cutframe = SkillEffectSettingSerializer.Read(o);
                a.dark_screen = SkillEffectSettingSerializer.Read(o);
                a.pause_stage_except_caster = SkillEffectSettingSerializer.Read(o);
                a.play_animation = SkillEffectSettingSerializer.Read(o);
                a.radial_blur = SkillEffectSettingSerializer.Read(o);
                a.slow_motion = SkillEffectSettingSerializer.Read(o);
                a.zoom = SkillEffectSettingSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSkillEffectConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            SkillEffectSettingSerializer.Write(o, d.camera_damping);
            SkillEffectSettingSerializer.Write(o, d.cutframe);
            SkillEffectSettingSerializer.Write(o, d.dark_screen);
            SkillEffectSettingSerializer.Write(o, d.pause_stage_except_caster);
            SkillEffectSettingSerializer.Write(o, d.play_animation);
            SkillEffectSettingSerializer.Write(o, d.radial_blur);
            SkillEffectSettingSerializer.Write(o, d.slow_motion);
            SkillEffectSettingSerializer.Write(o, d.zoom);
        }
    }
}
