/*
 * Plays a skill camera animation, chosen by AnimationID and the skill's ID, at the caster's
 * current rotation and position. It acts at once through FightAnimationManager rather than through
 * an effect processor, and it uses neither IsImmediately nor the receiver. AnimationID is its only
 * field beyond the base data, stored as an Int32 in binary and as an attribute in XML.
 */
#region using

using System.IO;
using System.Xml;
using Unique.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 播放动画效果。
    /// </summary>
    public class PlayAnimationEffectData : EffectData
    {
        /// <summary>
        /// Animation ID passed to PlaySkillCameraAnimation together with skill.ID. It stays 0 until
        /// read.
        /// </summary>
        public int AnimationID = 0;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PlayAnimationEffectData() : base(EffectType.PlayAnimation)
        {
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }

        /// <summary>
        /// 处理此技能效果。
        /// </summary>
        /// <param name="caster">施法者。</param>
        /// <param name="receiver">技能接受者。</param>
        /// <param name="watch">是否为观看录像。</param>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // The config check on play_animation runs before anything else, and failing it returns
            // false.
            if (!IsEffectEffective(caster, Config.skilleffectconst.play_animation))
            {
                return false;
            }

            // An NPC that is not an eidolon skips the animation when its logic template turns off
            // enable_skill_play_animation. A null template, or a caster that does not cast to NPC,
            // falls through and the animation plays.
            if (caster.IsNPC() && !caster.IsEidolon())
            {
                Client.Character.NPC npc = caster as Client.Character.NPC;
                if (npc != null)
                {
                    if (npc.LogicTemplate != null && !npc.LogicTemplate.enable_skill_play_animation)
                    {
                        return false;
                    }
                }
            }
            // Both values come from the caster, its rotation and its position, read at the moment
            // the effect is processed.
            FFRotation1 sourceLocation = caster.GetActorRotation();
            FFVector3 targetLocation = caster.GetActorPosition();
            Singleton<FightAnimationManager>.Instance.PlaySkillCameraAnimation(caster, skill.ID, AnimationID, sourceLocation, targetLocation);
            return true;
        }

        /// <summary>
        /// 读二进制数据。
        /// </summary>
        /// <param name="reader">二进制数据读入器。</param>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            AnimationID = reader.ReadInt32();
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(AnimationID);
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            AnimationID = XmlIO.ImportInt32Attribute(element, "AnimationID");
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "AnimationID", AnimationID);
        }
    }
}
