/*
 * Interrupts a Character receiver's current skill by feeding an InterruptSkillEvent into its state
 * machine. In PVP the event is always sent. Elsewhere it is sent only when the caster is an avatar
 * or an NPC. It derives from EffectData directly and plays no GFX; its single flag is serialized
 * after the base fields.
 */
using System.Xml;
using UnityEngine;
using Client.Character;
using Unique.Xml;
using System.IO;
using CALTAVIA.Fight;
using Client;

namespace CALTAVIA.Fight
{
    public class InterruptSkillEffectData : EffectData
    {
		#region data

		public bool OnlyInterruptSliderSkill = false;
		#endregion

        #region construct

        public InterruptSkillEffectData()
            : base(EffectType.InterruptSkill)
        {
        }

        #endregion

		#region func

        /// <summary>
        /// Returns true for any Character receiver, including the case where the caster rule blocks
        /// the event.
        /// </summary>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Character target = receiver as Character;
			if(null != target)
			{
				if(StageManager.Instance.IsPVP())
				{
					// The OnlyInterruptSliderSkill flag is passed through to the event unchanged.
					target.InputFSMEvent(new InterruptSkillEvent(OnlyInterruptSliderSkill, true));
				}
				else
				{
					if(caster.IsAvatar() || caster.IsNPC())
					{
						target.InputFSMEvent(new InterruptSkillEvent(OnlyInterruptSliderSkill, true));
					}
				}
				return true;
			}
			return false;
        }
		#endregion

		#region binary
        /// <summary>
        /// Order: base fields, then OnlyInterruptSliderSkill.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            OnlyInterruptSliderSkill = reader.ReadBoolean();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(OnlyInterruptSliderSkill);
        }
		#endregion

        #region xml
		public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            OnlyInterruptSliderSkill = XmlIO.ImportBooleanAttribute(element, "OnlyInterruptSliderSkill");
        }

		public override void WriteXml(XmlDocument doc, XmlElement element)
        {
			base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "OnlyInterruptSliderSkill", OnlyInterruptSliderSkill);
        }
        #endregion
    }
}
