/*
 * Starts a push-move effect on the caster, built by EffectFactory as a PushMoveEffect, unless the
 * caster is stunned or the data is immediate. Before it starts, effects of this type and of
 * AutoMove are dispersed on the caster's processor. The data holds a speed and two flags, written
 * in the same order in binary and in XML.
 */
#region using

using System.IO;
using System.Xml;
using Unique.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Push移动效果。
    /// </summary>
    public class PushMoveEffectData : FxEffectData
    {
        /// <summary>
        /// Starts at 1, but ReadXml falls back to 0 when the Speed attribute is missing, so XML
        /// without that attribute yields 0.
        /// </summary>
        public float Speed = 1f;
        /// <summary>
        /// This flag and the next are stored and serialized here, but ProcessEffect does not read
        /// them.
        /// </summary>
        public bool OnlyPushTarget = false;
        public bool StopWhenSkillInterrupted = false;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PushMoveEffectData() : base(EffectType.PushMove)
        {
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }

        /// <summary>
        /// 处理效果。此方法主要用于立即依赖于目标的效果。
        /// 比如伤害效果：立即伤害效果的针对单个目标；不立即伤害效果有些针对单个目标，有些针对一个范围内的目标。
        /// </summary>
        /// <param name="skill">技能。</param>
        /// <param name="caster">施法者。</param>
        /// <param name="receiver">接受者。</param>
        /// <param name="watch">是否为观看录像。</param>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Only the timed path exists; immediate data returns false.
            if (!IsImmediately)
            {

                // Only Character casters can push-move. Any other caster returns false.
                Client.Character.Character character = caster as Client.Character.Character;
                if (character != null)
                {
                    // A stunned caster returns false before any effect is dispersed or created.
                    if (character.IsStun)//眩晕状态下，不能使用Push移动
                    {
                        return false;
                    }

                    EffectProcessor effectProcessor = character.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        // Effects of this type and of AutoMove are dispersed first. If these calls
                        // came after StartEffect, they could disperse the new push-move too, since
                        // it has this same type.
                        effectProcessor.DisperseEffects(EffectType);
                        effectProcessor.DisperseEffects(CALTAVIA.Fight.EffectType.AutoMove);
                        PushMoveEffect effect = EffectFactory.Create(this, skill, caster, null, true) as PushMoveEffect;
                        effect.EffectGFX = caster.PlayGFXSFX(
                                GFXPath,
                                GFXTime,
                                GFXTimeToDisapper,
                                GFXAttachBone,
                                SFXPath);
                        effectProcessor.StartEffect(effect);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 读二进制数据。
        /// </summary>
        /// <param name="reader">二进制数据读入器。</param>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            // Binary order after the base fields is Speed as a Single, then OnlyPushTarget and
            // StopWhenSkillInterrupted as Booleans. WriteBinary must match this order.
            Speed = reader.ReadSingle();
            OnlyPushTarget = reader.ReadBoolean();
            StopWhenSkillInterrupted = reader.ReadBoolean();
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(Speed);
            writer.Write(OnlyPushTarget);
            writer.Write(StopWhenSkillInterrupted);
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            Speed = XmlIO.ImportSingleAttribute(element, "Speed", 0f);
            OnlyPushTarget = XmlIO.ImportBooleanAttribute(element, "OnlyPushTarget");
            StopWhenSkillInterrupted = XmlIO.ImportBooleanAttribute(element, "StopWhenSkillInterrupted");
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "Speed", Speed);
            XmlIO.ExportAttribute(doc, element, "OnlyPushTarget", OnlyPushTarget);
            XmlIO.ExportAttribute(doc, element, "StopWhenSkillInterrupted", StopWhenSkillInterrupted);
        }
    }
}
