/*
 * Filters the skill's targetList by unit category. For each living Character receiver, the flags
 * are tested in a fixed order: main hero, assistant, boss, monster, hero, then summon. The first
 * enabled flag whose test passes adds the receiver's ID to filterResult. The six flags load from
 * either the binary or the XML form, always after the base class fields.
 */
using Client;
using Client.Character;
using Client.StageUnits;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Any mix of flags may be set; with none set, _Calculate adds nothing.
    /// </summary>
    public class AreaCampSkillCondition : SkillCondition
    {
        public bool IsMainHero = false;
        public bool IsAssistant = false;
        public bool IsBoss = false;
        public bool IsMonster = false;
        public bool IsHero = false;
        public bool IsSummon = false;

        public AreaCampSkillCondition() : base(SkillConditionType.AreaCamp)
        {
        }

        /// <summary>
        /// Because the branches form an else-if chain, each receiver is added at most once per
        /// call, even when several flags would match it. For example, with IsMainHero off and
        /// IsHero on, an avatar that reports IsHero() and has no SummonedHero stage unit falls
        /// through to the IsHero branch and is added there.
        /// </summary>
        public override void _Calculate(ISkillCaster caster, ISkill skill)
        {
            for (int i = 0; i < targetList.Count; ++i)
            {
                ISkillReceiver receiver = targetList[i];
                Character character = receiver as Character;
                // Receivers that are not Character instances, or whose HP is zero, are never
                // selected by any flag.
                if (character == null || character.HPIsZero())
                {
                    continue;
                }
                if (IsMainHero && receiver.IsAvatar())
                {
                    filterResult.Add(receiver.GetID());
                }
                else if (IsAssistant && receiver.IsHero() && !receiver.IsAvatar() && !(receiver is Hero && ((Hero)receiver).stageUnit is SummonedHero))
                {
                    Hero hero = receiver as Hero;
                    if (hero != null && !(hero.stageUnit is SummonedHero))
                    {
                        filterResult.Add(receiver.GetID());
                    }
                }
                else if (IsBoss && receiver.IsBoss())
                {
                    filterResult.Add(receiver.GetID());
                }
                else if (IsMonster && receiver.IsNPC() && !receiver.IsBoss())
                {
                    filterResult.Add(receiver.GetID());
                }
                else if (IsHero && receiver.IsHero() && !(receiver is Hero && ((Hero)receiver).stageUnit is SummonedHero))
                {
                    Hero hero = receiver as Hero;
                    if (hero != null && !(hero.stageUnit is SummonedHero))
                    {
                        filterResult.Add(receiver.GetID());
                    }
                }
                else if (IsSummon)
                {
                    if (receiver.IsNPC())
                    {
                        NPC npc = receiver as NPC;
                        if (npc != null && npc.MonsterTemplateData != null && npc.MonsterTemplateData.summoned)
                            filterResult.Add(receiver.GetID());
                    }
                    else if (receiver.IsHero())
                    {
                        Hero hero = receiver as Hero;
                        if (hero != null && hero.stageUnit is SummonedHero)
                            filterResult.Add(receiver.GetID());
                    }
                }
            }
        }

        #region Override
        /// <summary>
        /// Reads the flags in exactly the order WriteBinary writes them; changing only one of the
        /// two orders makes saved data load into the wrong flags.
        /// </summary>
        public override void ReadBinary(System.IO.BinaryReader reader)
        {
            base.ReadBinary(reader);
            IsMainHero = reader.ReadBoolean();
            IsAssistant = reader.ReadBoolean();
            IsBoss = reader.ReadBoolean();
            IsMonster = reader.ReadBoolean();
            IsHero = reader.ReadBoolean();
            IsSummon = reader.ReadBoolean();
        }
        public override void WriteBinary(System.IO.BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(IsMainHero);
            writer.Write(IsAssistant);
            writer.Write(IsBoss);
            writer.Write(IsMonster);
            writer.Write(IsHero);
            writer.Write(IsSummon);
        }
        /// <summary>
        /// Attributes are looked up by name, so their order does not matter, but each name must
        /// match the one WriteXml exports.
        /// </summary>
        public override void ReadXml(System.Xml.XmlElement element)
        {
            base.ReadXml(element);
            IsMainHero = XmlIO.ImportBooleanAttribute(element, "IsMainHero");
            IsAssistant = XmlIO.ImportBooleanAttribute(element, "IsAssistant");
            IsBoss = XmlIO.ImportBooleanAttribute(element, "IsBoss");
            IsMonster = XmlIO.ImportBooleanAttribute(element, "IsMonster");
            IsHero = XmlIO.ImportBooleanAttribute(element, "IsHero");
            IsSummon = XmlIO.ImportBooleanAttribute(element, "IsSummon");
        }
        public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "IsMainHero", IsMainHero);
            XmlIO.ExportAttribute(doc, element, "IsAssistant", IsAssistant);
            XmlIO.ExportAttribute(doc, element, "IsBoss", IsBoss);
            XmlIO.ExportAttribute(doc, element, "IsMonster", IsMonster);
            XmlIO.ExportAttribute(doc, element, "IsHero", IsHero);
            XmlIO.ExportAttribute(doc, element, "IsSummon", IsSummon);
        }
        #endregion
    }
}
