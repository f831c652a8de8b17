/*
 * Turns a Character receiver into a transformed form. It looks up the template for PresentId,
 * clears the character's transformation skills and stops any current transformation. It then
 * equips the configured attack, active and passive skill ids along with the switch and roll
 * skills, and applies the transformation. When the data is not immediate, it also ends any running
 * effect of this type on the receiver and starts a new one with its GFX. ReadBinary and
 * WriteBinary must keep the same field order, and each handles the base fields before its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml;
using Unique.Collections;
using Unique.Xml;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using Metadata;

namespace CALTAVIA.Fight
{
	public class CosplayEffectData : FxEffectData 
	{
		#region field
		public string ModelPath;
		/// <summary>
		/// Id of the MonsterPresentTemplate fetched from Config in ProcessEffect; it is also
		/// compared with the character's current TransformPresent.
		/// </summary>
		public int PresentId = 0;
		/// <summary>
		/// ReadBinary and ReadXml append to these three lists without clearing them, so loading
		/// twice into one instance keeps both sets of ids.
		/// </summary>
		public List<int> AttackSkills = new List<int>();
		public List<int> Skills = new List<int>();
		public List<int> PassiveSkills = new List<int>();
		public int SwitchSkill = 0;
		public int RollSkill = 0;
		/// <summary>
		/// Passed as the third argument of character.Transformation when the transformation starts.
		/// </summary>
		public bool ResetOnCosplayStart = true;
		public bool ResetOnCosplayFinish = true;
        public string FinishGfxPath = null;

		public bool FinishWithSkill = false;
		/// <summary>
		/// The field default is 1.0, but ReadXml falls back to 0 when the attribute is absent, so a
		/// value loaded from XML can differ from a freshly built one.
		/// </summary>
		public float FinishGFXTime = 1.0f;
		public float FinishGFXTimeToDisapper = 0.0f;
		public string FinishGfxAttachBone = null;
		#endregion
		/// <summary>
		/// Tags the data as EffectType.Cosplay; the base type uses this as EffectType, which
		/// ProcessEffect later disperses.
		/// </summary>
		public CosplayEffectData()
		: base(EffectType.Cosplay)
		{
		}
		
		#region func
		/// <summary>
		/// Returns true for any Character receiver, even when the effect processor is null and no
		/// timed effect starts. It returns false only when the receiver is not a Character.
		/// </summary>
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			Character character = receiver as Character;
			if (null != character)
			{
				MonsterPresentTemplate monsterPresentTemplate = Config.Get<MonsterPresentTemplate>(PresentId, true);
				
				// The old transformation skills are cleared and the old form is stopped before the
				// new skills are equipped. The second argument to StopTransformation is true only
				// when the new template differs from the one currently applied.
				character.ClearTransSkills();
				character.StopTransformation(false,
					character.TransformPresent != monsterPresentTemplate);
				
				// The lists are turned into arrays because EquipTransSkills takes arrays; the
				// skills are equipped before Transformation runs.
				int[] finalAttackSkills = this.AttackSkills.ToArray();
				int[] finalSkills = this.Skills.ToArray();
                int[] finalPassiveSkills = this.PassiveSkills.ToArray();
				character.EquipTransSkills(finalAttackSkills, finalSkills, finalPassiveSkills, SwitchSkill, RollSkill);
				
				character.Transformation(monsterPresentTemplate, false, ResetOnCosplayStart);
				
				// Immediate data ends at the transformation and starts no timed effect on the
				// processor.
				if(IsImmediately == false)
				{
					EffectProcessor effectProcessor = character.GetEffectProcessor();
					if(effectProcessor != null)
					{
						// Removes effects of this type that are already running on the receiver
						// before the new one starts, so a second cosplay replaces the first.
						effectProcessor.DisperseEffects(EffectType);
						// The effect keeps the GFX handle returned by PlayGFXSFX.
						Effect effect = (EffectFactory.Create(this, skill, caster, receiver) as Effect);
						effect.EffectGFX = receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
						
						effectProcessor.StartEffect(effect);
					}
				}
				return true;
			}
			return false;
		}
		#endregion

		#region binary
		/// <summary>
		/// Reads the exact order WriteBinary produces: the base fields, then the model path and
		/// ids, then three count-prefixed int lists, then the finish GFX fields and three flags.
		/// </summary>
		public override void ReadBinary(System.IO.BinaryReader reader)
		{
			base.ReadBinary(reader);
			ModelPath = reader.ReadString();
			PresentId = reader.ReadInt32();
			SwitchSkill = reader.ReadInt32();
			RollSkill = reader.ReadInt32();
			// Each list is preceded by its int32 length; a count of 0 leaves the list unchanged.
			int count = reader.ReadInt32();
			for (int i = 0; i < count; ++i)
			{
				AttackSkills.Add(reader.ReadInt32());
			}
			count = reader.ReadInt32();
			for (int i = 0; i < count; ++i)
			{
				Skills.Add(reader.ReadInt32());
			}
			count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                PassiveSkills.Add(reader.ReadInt32());
            }
			// WriteBinary stores null as an empty string, so after a binary round trip these come
			// back as "" rather than null.
			FinishGfxPath = reader.ReadString();
            FinishGFXTime = reader.ReadSingle();
            FinishGFXTimeToDisapper = reader.ReadSingle();
			FinishGfxAttachBone = reader.ReadString();
			FinishWithSkill = reader.ReadBoolean();
			ResetOnCosplayStart = reader.ReadBoolean();
			ResetOnCosplayFinish = reader.ReadBoolean();
		}
		
		
		/// <summary>
		/// Mirrors ReadBinary field for field; reordering either side without the other shifts
		/// every later value.
		/// </summary>
		public override void WriteBinary(System.IO.BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(ModelPath);
			writer.Write(PresentId);
			writer.Write(SwitchSkill);
			writer.Write(RollSkill);
			writer.Write(AttackSkills.Count);
			for (int i = 0; i < AttackSkills.Count; ++i)
			{
				writer.Write(AttackSkills[i]);
			}
			writer.Write(Skills.Count);
			for (int i = 0; i < Skills.Count; ++i)
			{
				writer.Write(Skills[i]);
			}
			writer.Write(PassiveSkills.Count);
            for (int i = 0; i < PassiveSkills.Count; i++)
            {
                writer.Write(PassiveSkills[i]);
            }
			// BinaryWriter.Write(string) throws on null, so a null FinishGfxPath or FinishGfxAttachBone
			// is written as an empty string. Their field defaults are null.
			writer.Write(FinishGfxPath ?? string.Empty);
            writer.Write(FinishGFXTime);
            writer.Write(FinishGFXTimeToDisapper);
			writer.Write(FinishGfxAttachBone ?? string.Empty);
			writer.Write(FinishWithSkill);
			writer.Write(ResetOnCosplayStart);
			writer.Write(ResetOnCosplayFinish);
		}
		#endregion
		
		#region xml
		/// <summary>
		/// List ids come from child elements whose inner text is parsed with Int32.Parse, so text
		/// that is not numeric throws FormatException. Children with other names are skipped, and a
		/// missing container leaves the list empty.
		/// </summary>
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			
			ModelPath = XmlIO.ImportStringAttribute(element, "ModelPath");
	        PresentId = XmlIO.ImportInt32Attribute(element, "PresentId");
	        SwitchSkill = XmlIO.ImportInt32Attribute(element, "SwitchSkill");
	        RollSkill = XmlIO.ImportInt32Attribute(element, "RollSkill");
	        
			XmlElement attackSkillsNode = element["AttackSkills"];
			if (null != attackSkillsNode)
			{
				foreach (XmlNode node in attackSkillsNode.ChildNodes)
				{
					if (node.Name == "AttackSkill")
					{
						AttackSkills.Add(Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}

			XmlElement skillsNode = element["Skills"];
			if (null != skillsNode)
			{
				foreach (XmlNode node in skillsNode.ChildNodes)
				{
					if (node.Name == "Skill")
					{
						Skills.Add(Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}
			XmlElement passiveSkillsNode = element["PassiveSkills"];
			if (null !=passiveSkillsNode)
			{
				foreach (XmlNode node in passiveSkillsNode.ChildNodes)
				{
					if (node.Name == "PassiveSkill")
					{
						PassiveSkills.Add(Int32.Parse((node as XmlElement).InnerText));
					}
				}
			}
			FinishGfxPath = XmlIO.ImportStringAttribute(element, "FinishGfxPath");
			// Missing float attributes default to 0 here, not to the field initializers.
			FinishGFXTime = XmlIO.ImportSingleAttribute(element, "FinishGFXTime", 0.0f);
			FinishGFXTimeToDisapper = XmlIO.ImportSingleAttribute(element, "FinishGFXTimeToDisapper", 0.0f);
			FinishGfxAttachBone = XmlIO.ImportStringAttribute(element, "FinishGfxAttachBone");
			FinishWithSkill = XmlIO.ImportBooleanAttribute(element, "FinishWithSkill");
			ResetOnCosplayStart = XmlIO.ImportBooleanAttribute(element, "ResetOnCosplayStart");
			ResetOnCosplayFinish = XmlIO.ImportBooleanAttribute(element, "ResetOnCosplayFinish");
		}

		
		/// <summary>
		/// Writes the scalar attributes, then a container element for each list, then the finish
		/// GFX fields.
		/// </summary>
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			
			XmlIO.ExportAttribute(doc, element, "ModelPath", ModelPath, false);
			XmlIO.ExportAttribute(doc, element, "PresentId", PresentId);
			XmlIO.ExportAttribute(doc, element, "SwitchSkill", SwitchSkill);
			XmlIO.ExportAttribute(doc, element, "RollSkill", RollSkill);
			
			// The container is appended even when the list is empty, so the element is present in
			// every written file.
			XmlElement attackSkillsNode = doc.CreateElement("AttackSkills");
			foreach (int id in AttackSkills)
			{
				XmlIO.ExportAttribute(doc, attackSkillsNode, "AttackSkill", id);
			}
			element.AppendChild(attackSkillsNode);

			XmlElement skillsNode = doc.CreateElement("Skills");
			foreach (int id in Skills)
			{
				XmlIO.ExportAttribute(doc, skillsNode, "Skill", id);
			}
			element.AppendChild(skillsNode);

			XmlElement passiveSkillsNode = doc.CreateElement("PassiveSkills");
			foreach (int id in PassiveSkills)
			{
				XmlIO.ExportAttribute(doc, passiveSkillsNode, "PassiveSkill", id);
			}
			element.AppendChild(passiveSkillsNode);
			XmlIO.ExportAttribute(doc, element, "FinishGfxPath", FinishGfxPath, false);
			XmlIO.ExportAttribute(doc, element, "FinishGFXTime", FinishGFXTime);
			XmlIO.ExportAttribute(doc, element, "FinishGFXTimeToDisapper", FinishGFXTimeToDisapper);
			XmlIO.ExportAttribute(doc, element, "FinishGfxAttachBone", FinishGfxAttachBone, false);
			XmlIO.ExportAttribute(doc, element, "FinishWithSkill", FinishWithSkill);
			XmlIO.ExportAttribute(doc, element, "ResetOnCosplayStart", ResetOnCosplayStart);
			XmlIO.ExportAttribute(doc, element, "ResetOnCosplayFinish", ResetOnCosplayFinish);
		}
		#endregion
	}
}
