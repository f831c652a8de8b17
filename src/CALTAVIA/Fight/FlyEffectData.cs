/*
 * Launches a Character receiver by handing this data to target.Fly after playing the GFX.
 * Immediate data is rejected, as are rooted or controlled targets, heroes unless EffectOnHeroes is
 * set, and characters whose data has CanBeFly false. Level, HitStartTime and EffectOnHeroes are
 * serialized after the base fields in that order.
 */
using System.Xml;
using UnityEngine;
using Client.Character;
using Unique.Xml;
using System.IO;
using CALTAVIA.Fight;

namespace CALTAVIA.Fight
{
    public class FlyEffectData : FxEffectData
    {
		#region data

        /// <summary>技能等级</summary>
        public int Level = 0;
		/// <summary>
		/// Not read in this class; target.Fly receives the whole data object.
		/// </summary>
		public float HitStartTime = 0.0f;
		public bool EffectOnHeroes = false;

		#endregion

        #region construct

        public FlyEffectData()
            : base(EffectType.Fly)
        {
        }

        #endregion

		#region func

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
			// Immediate data is rejected before any target check.
			if(IsImmediately)
				return false;
            
			Character target = receiver as Character;
			if(null != target)
			{
				// Checked in order: rooted or controlled first, then the hero rule, then CanBeFly;
				// any failure returns false without playing GFX.
				if(target.IsRooted() || target.IsBeControlled)
				{
					return false;
				}
				if(target.IsHero() && EffectOnHeroes == false)
				{
					return false;
				}
				if(target.GetCharacterData().CanBeFly)
				{
					// The GFX plays only once every check has passed.
					receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
					target.Fly(this);
					return true;
				}
			}
			return false;
        }
		#endregion

		#region binary
        /// <summary>
        /// Order: base fields, Level, HitStartTime, then EffectOnHeroes; it matches WriteBinary.
        /// </summary>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            Level = reader.ReadInt32();
            HitStartTime = reader.ReadSingle();
            EffectOnHeroes = reader.ReadBoolean();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(Level);
            writer.Write(HitStartTime);
            writer.Write(EffectOnHeroes);
        }
		#endregion

        #region xml
		public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            Level = XmlIO.ImportInt32Attribute(element, "Level");
            // HitStartTime defaults to 0 when the attribute is absent.
            HitStartTime = XmlIO.ImportSingleAttribute(element, "HitStartTime", 0);
            EffectOnHeroes = XmlIO.ImportBooleanAttribute(element, "EffectOnHeroes");
        }

		public override void WriteXml(XmlDocument doc, XmlElement element)
        {
			base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "Level", Level);
            XmlIO.ExportAttribute(doc, element, "HitStartTime", HitStartTime);
            XmlIO.ExportAttribute(doc, element, "EffectOnHeroes", EffectOnHeroes);
        }
        #endregion
    }
}
