/*
 * Adds Value to the eidolon power of the player who owns the receiving hero, and saves and loads
 * Value after the base class's data.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class ChangeEidolonPowerEffectData : EffectData // 改变精灵的energy
    {
        public int Value = 1;

        public ChangeEidolonPowerEffectData()
            : base(EffectType.ChangeEidolonPower)
        {
        }
        
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Only a Hero receiver that has an owner player counts. Any other receiver, or a hero
            // with no owner, gives false and changes nothing.
            Client.Character.Hero hero = receiver as Client.Character.Hero;
            if (hero != null)
            {
                Client.Character.Player player = hero.GetOwnerPlayer();
                if (player != null)
                {
                    player.AddEidolonPower(Value);
                    return true;
                }
            }
            return false;
        }

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            // Value is a 32-bit integer both in binary form and in the Value XML attribute. It
            // stays 1 until a read replaces it.
            Value = reader.ReadInt32();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(Value);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Value = XmlIO.ImportInt32Attribute(element, "Value");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Value", Value);
        }
    }
}
