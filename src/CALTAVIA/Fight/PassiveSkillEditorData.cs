/*
 * Stores the editor settings of one passive skill and moves them to and from a binary stream and
 * an XML element. The settings cover halo targeting and radius, the triggering event and its
 * filters, chance, added buffs, and a sorted list of SkillCondition objects. ReadBinary and
 * WriteBinary handle the fields in one fixed order: the scalar fields, then a condition count
 * followed by each condition, then four trailing halo and receiver fields. ReadXml reads the same
 * values from attributes, and the conditions from SkillCondition child elements. Both readers sort
 * the conditions once loading finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight{
	public class PassiveSkillEditorData : ISkillEditorData {
		public int ID;
		public int Group = 0;
		public int HaloTargetType = 0; 
		public int TargetType = 0;
		public float Radius = 2.0f;
		public float HaloEffectiveTime = -1.0f;
		public PassiveSkillEventType EventType = PassiveSkillEventType.None;
		public int EventCount	= 0;
		public float SearchRadius = 0f;
		public int UsedSkillID = 0;
		public int EventActorType = 0;
		public int EventActorBuffID = 0;
		public int EventActorBuffType = 0;
		public int EventCharacterType = 0;
		public int EventActorElementType = -1;
		public string Condition = "";
		public float Chance = 1.0f;
		public bool ChanceLevelUp = false;

		/// <summary>
		/// MemberwiseClone copies the field values, so the copy and the original refer to the same
		/// Conditions list object; a condition added or removed on one shows in the other.
		/// </summary>
		public virtual object Clone(){
			var other = (PassiveSkillEditorData)this.MemberwiseClone();
			return other;
		}
		
		public bool TransferToHaloCaster = false;
		public int AddedBuffType = 0;
		public int AddedBuffCount = 0;
		
		public SkillBaseType GetBaseType(){
			return SkillBaseType.PassiveSkill;
		}
		
		public int GetID(){
			return ID;
		}

		public int GetGroup(){
			return Group;
		}

		/// <summary>
		/// Reorders Conditions in place by SkillCondition.Compare. Both readers call it after
		/// loading, so the list follows that comparison rather than the order found in the stream
		/// or the XML.
		/// </summary>
		public void SortSkillConditions(){
			Conditions.Sort(SkillCondition.Compare);
		}

		/// <summary>
		/// Reads the fields in exactly the order WriteBinary writes them. Moving, adding or
		/// removing a read here without the same change there shifts every later value in the
		/// stream. A stream that ends early makes BinaryReader throw.
		/// </summary>
		public virtual void ReadBinary (BinaryReader reader)
		{
			ID = reader.ReadInt32();
			Group = reader.ReadInt32();
			TargetType = reader.ReadInt32();
			HaloTargetType = reader.ReadInt32();
			Radius = reader.ReadSingle();
			HaloEffectiveTime = reader.ReadSingle();
			EventType = (PassiveSkillEventType)reader.ReadInt32();
			EventCount = reader.ReadInt32(); 
			SearchRadius = reader.ReadSingle();
			UsedSkillID = reader.ReadInt32();
			EventActorType = reader.ReadInt32(); 
			EventActorBuffID = reader.ReadInt32(); 
			EventActorBuffType = reader.ReadInt32(); 
			EventCharacterType = reader.ReadInt32(); 
			EventActorElementType = reader.ReadInt32(); 
			// BinaryReader.ReadString reads the length-prefixed form that
			// BinaryWriter.Write(string) produces.
			Condition = reader.ReadString();
			Chance = reader.ReadSingle();
			ChanceLevelUp = reader.ReadBoolean();
			TransferToHaloCaster = reader.ReadBoolean();
			AddedBuffType = reader.ReadInt32();
			AddedBuffCount = reader.ReadInt32();
			
			// A count precedes the conditions, and SkillConditionFactory builds each one from the
			// stream; a null result is skipped. Conditions are appended to the existing list, so
			// only a fresh instance, as from CreateFromBinary, ends up holding just the stream's
			// conditions.
			var count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				var condition = SkillConditionFactory.CreateReadBinary (reader);
				if (condition != null)
					Conditions.Add (condition);
			}
			SortSkillConditions ();

			// These four values come after the condition block, so every condition must be
			// consumed before they are read.
			EnterHaloEffectDataListId = reader.ReadInt32 ();
			LeaveHaloEffectDataListId = reader.ReadInt32 ();
			ReceiverCount = reader.ReadInt32();
			EventActorIsHaloCaster = reader.ReadBoolean();
		}
		
		/// <summary>
		/// Writes each field in the order ReadBinary expects. The count written is the list's
		/// current size, so conditions that were skipped as null on reading are not counted.
		/// </summary>
		public virtual void WriteBinary (BinaryWriter writer)
		{
			writer.Write(ID);
			writer.Write(Group);
			writer.Write(TargetType);
			writer.Write(HaloTargetType);
			writer.Write(Radius);
			writer.Write(HaloEffectiveTime);
			writer.Write((int)EventType);
			writer.Write(EventCount);
			writer.Write(SearchRadius);
			writer.Write(UsedSkillID);
			writer.Write(EventActorType); 
			writer.Write(EventActorBuffID);
			writer.Write(EventActorBuffType);
			writer.Write(EventCharacterType);
			writer.Write(EventActorElementType);
			writer.Write(Condition);
			writer.Write(Chance);
			writer.Write(ChanceLevelUp);
			writer.Write(TransferToHaloCaster);
			writer.Write(AddedBuffType);
			writer.Write(AddedBuffCount);
			
			writer.Write(Conditions.Count);
			foreach(var condition in Conditions){
				condition.WriteBinary (writer);
			}

			writer.Write(EnterHaloEffectDataListId);
			writer.Write(LeaveHaloEffectDataListId);
			writer.Write(ReceiverCount);
			writer.Write(EventActorIsHaloCaster);
		}

		/// <summary>
		/// Static form that writes the given instance; data must not be null, because the call goes
		/// through it.
		/// </summary>
		public static void WriteBinary (BinaryWriter writer, PassiveSkillEditorData data){
			data.WriteBinary (writer);
		}

		/// <summary>
		/// Starts from the field initial values and overwrites them from the stream, so the
		/// conditions come only from that stream.
		/// </summary>
		public static PassiveSkillEditorData CreateFromBinary (BinaryReader reader){
			var data = new PassiveSkillEditorData ();
			data.ReadBinary (reader);
			return data;
		}
		
	    /// <summary>
	    /// Mirrors ReadBinary using attributes of element. The XmlIO helpers decide what a missing
	    /// attribute yields; the float reads pass 0.0f as their third argument.
	    /// </summary>
	    public virtual void ReadXml (XmlElement element){
			ID = XmlIO.ImportInt32Attribute(element, "ID");
			Group = XmlIO.ImportInt32Attribute(element, "Group");
			TargetType = XmlIO.ImportInt32Attribute(element, "TargetType");
			HaloTargetType = XmlIO.ImportInt32Attribute(element, "HaloTargetType");
			Radius = XmlIO.ImportSingleAttribute(element, "Radius", 0.0f);
			HaloEffectiveTime = XmlIO.ImportSingleAttribute(element, "HaloEffectiveTime", 0.0f);
			EventType = (PassiveSkillEventType)XmlIO.ImportInt32Attribute(element, "EventType");
			EventCount = XmlIO.ImportInt32Attribute(element, "EventCount");
			SearchRadius = XmlIO.ImportSingleAttribute(element, "SearchRadius", 0.0f);
			UsedSkillID = XmlIO.ImportInt32Attribute(element, "UsedSkillID");
			EventActorType = XmlIO.ImportInt32Attribute(element, "EventActorType");
			EventActorBuffID = XmlIO.ImportInt32Attribute(element, "EventActorBuffID");
			EventActorBuffType = XmlIO.ImportInt32Attribute(element, "EventActorBuffType");
			EventCharacterType = XmlIO.ImportInt32Attribute(element, "EventCharacterType");
			EventActorElementType = XmlIO.ImportInt32Attribute(element, "EventActorElementType");
			Condition = XmlIO.ImportStringAttribute(element, "Condition");
			Chance = XmlIO.ImportSingleAttribute(element, "Chance", 0.0f);
			ChanceLevelUp = XmlIO.ImportBooleanAttribute(element, "ChanceLevelUp");
			TransferToHaloCaster = XmlIO.ImportBooleanAttribute(element, "TransferToHaloCaster");
			AddedBuffType = XmlIO.ImportInt32Attribute(element, "AddedBuffType");
			AddedBuffCount = XmlIO.ImportInt32Attribute(element, "AddedBuffCount");
			
			// Only child nodes named SkillCondition become conditions. Other children are ignored,
			// and a null from the factory is not added.
			foreach(XmlNode node in element.ChildNodes)
			{
				if(node.Name == "SkillCondition")
				{
					var condition = SkillConditionFactory.CreateReadXml((node as XmlElement));
					if(condition != null)
						Conditions.Add(condition);
				}
			}
			SortSkillConditions();

			EnterHaloEffectDataListId = XmlIO.ImportInt32Attribute(element, "EnterHaloEffectDataListId");
			LeaveHaloEffectDataListId = XmlIO.ImportInt32Attribute(element, "LeaveHaloEffectDataListId");
			ReceiverCount = XmlIO.ImportInt32Attribute(element, "ReceiverCount");
			EventActorIsHaloCaster = XmlIO.ImportBooleanAttribute(element, "EventActorIsHaloCaster");
        }
		
	    /// <summary>
	    /// Writes every field as an attribute of element and each condition as a new SkillCondition
	    /// child element, which is the shape ReadXml reads back.
	    /// </summary>
	    public virtual void WriteXml(XmlDocument doc, XmlElement element){
	        XmlIO.ExportAttribute(doc, element, "ID", ID);
			XmlIO.ExportAttribute(doc, element, "Group", Group);
			XmlIO.ExportAttribute(doc, element, "TargetType", TargetType);
			XmlIO.ExportAttribute(doc, element, "HaloTargetType", HaloTargetType);
			XmlIO.ExportAttribute(doc, element, "Radius", Radius);
			XmlIO.ExportAttribute(doc, element, "HaloEffectiveTime", HaloEffectiveTime);
			XmlIO.ExportAttribute(doc, element, "EventType", (int)EventType);
			XmlIO.ExportAttribute(doc, element, "EventCount", EventCount);
			XmlIO.ExportAttribute(doc, element, "SearchRadius", SearchRadius);
			XmlIO.ExportAttribute(doc, element, "UsedSkillID", UsedSkillID);
			XmlIO.ExportAttribute(doc, element, "EventActorType", EventActorType);
			XmlIO.ExportAttribute(doc, element, "EventActorBuffID", EventActorBuffID);
			XmlIO.ExportAttribute(doc, element, "EventActorBuffType", EventActorBuffType);
			XmlIO.ExportAttribute(doc, element, "EventCharacterType", EventCharacterType);
			XmlIO.ExportAttribute(doc, element, "EventActorElementType", EventActorElementType);
			XmlIO.ExportAttribute(doc, element, "Condition", Condition, false);
			XmlIO.ExportAttribute(doc, element, "Chance", Chance);
			XmlIO.ExportAttribute(doc, element, "ChanceLevelUp", ChanceLevelUp);
			XmlIO.ExportAttribute(doc, element, "TransferToHaloCaster", TransferToHaloCaster);
			XmlIO.ExportAttribute(doc, element, "AddedBuffType", AddedBuffType);
			XmlIO.ExportAttribute(doc, element, "AddedBuffCount", AddedBuffCount);
			
			foreach(var condition in Conditions) {
				var node = doc.CreateElement("SkillCondition");
				condition.WriteXml(doc, node);
				element.AppendChild(node);
			}
			XmlIO.ExportAttribute(doc, element, "EnterHaloEffectDataListId", EnterHaloEffectDataListId);
			XmlIO.ExportAttribute(doc, element, "LeaveHaloEffectDataListId", LeaveHaloEffectDataListId);
			XmlIO.ExportAttribute(doc, element, "ReceiverCount", ReceiverCount);
			XmlIO.ExportAttribute(doc, element, "EventActorIsHaloCaster", EventActorIsHaloCaster);
		}

		/// <summary>
		/// Filled by both readers and kept sorted by SortSkillConditions. Instances produced by
		/// Clone share this same list object.
		/// </summary>
		public List<SkillCondition> Conditions = new List<SkillCondition>();

		public int EnterHaloEffectDataListId = 0;
		public int LeaveHaloEffectDataListId = 0;
		public int ReceiverCount = 1;
		public bool EventActorIsHaloCaster = false;
	}
}
