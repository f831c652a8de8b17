/*
 * Defines five EffectData subclasses: summon, time slow, UI display, vanish and camera zoom. Each
 * one writes its own fields after the base EffectData fields, with binary read and write using the
 * same order, and mirrors those fields as XML attributes or child elements. In ProcessEffect,
 * summon hands off to SkillUtil.CreateSkillSummon and the UI effect hands off to FightUIManager.
 * Time slow, vanish and zoom share one pattern: they disperse effects of their own type in an
 * EffectProcessor, create an Effect through EffectFactory, attach the played GFX/SFX, and start
 * it. Summon and zoom override OnlyUseCaster to return true, and zoom works on the caster's own
 * processor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unique;
using System.Xml;
using System.IO;
using Unique.Xml;
using CALTAVIA;
using Client;
using Client.Character;

namespace CALTAVIA.Fight
{
	/// <summary>召唤</summary>
	public class SummonEffectData : EffectData
	{
		/// <summary>
		/// The binary stream does not follow this declaration order: ResetPhysicAttack and
		/// PhysicAttackWeight are read right after HPWeight and before CampInheritParent.
		/// </summary>
		public bool summonHero = false;
		public int summonId = 0;
		public bool SummonVisible = false;
		public bool RandomPosition = false;
		public float RandomPositionRadius = 0.0f;
		public bool AbsoluteSpace = false;
		public FFVector3 Position = FFVector3.zero;
		public FFVector3 Direction = FFVector3.zero;
		public bool Mirror = false;
		public string BornAction = "";
		public string DisappearAction = "";
		public bool ResetHP = false;
		public float HPWeight = 0.0f;
		public bool CampInheritParent = true;
		public bool DisplayEidolonEffectiveTime = false;
		public bool DisappearWhenParentDead = false;
		public int CountLimit = 0;
		public bool PersistAlive = false;
		public bool OffBattleWithMaster = false;

		public bool ResetPhysicAttack = false;
		public float PhysicAttackWeight = 0.0f;
		public Dictionary<RealAttributeType, float> AttributeTypes = new Dictionary<RealAttributeType, float>();
		
		/// <summary>构造</summary>
		public SummonEffectData():base(EffectType.Summon){}
		/// <summary>只是影响于施术者</summary>
		public override bool OnlyUseCaster(){return true;}
		
		/// <summary>执行效果</summary>
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// The receiver and watch arguments are ignored; the result is whatever
			// CreateSkillSummon returns for this caster and skill.
			return SkillUtil.CreateSkillSummon(caster, skill, this);
		}
		#region 持久化
		/// <summary>读取二进制</summary>
		public override void ReadBinary(BinaryReader reader)
		{
			// The base EffectData fields come first in the stream, so subclass fields always
			// follow them.
			base.ReadBinary(reader);
			summonHero = reader.ReadBoolean();
			summonId = reader.ReadInt32();
			SummonVisible = reader.ReadBoolean();
			RandomPosition = reader.ReadBoolean();
			RandomPositionRadius = reader.ReadSingle();
			AbsoluteSpace = reader.ReadBoolean();
			// Each vector is stored as three singles in x, y, z order, matching WriteBinary.
			Position = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			Direction = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			Mirror = reader.ReadBoolean();
			BornAction = reader.ReadString();
			DisappearAction = reader.ReadString();
			ResetHP = reader.ReadBoolean();
			HPWeight = reader.ReadSingle();
			// These two fields sit between HPWeight and CampInheritParent; moving them in either
			// ReadBinary or WriteBinary alone would shift every later value.
			ResetPhysicAttack = reader.ReadBoolean();
			PhysicAttackWeight = reader.ReadSingle();
			CampInheritParent = reader.ReadBoolean();
			DisplayEidolonEffectiveTime = reader.ReadBoolean();
			CountLimit = reader.ReadInt32();

			DisappearWhenParentDead = reader.ReadBoolean();
			PersistAlive = reader.ReadBoolean();
			OffBattleWithMaster = reader.ReadBoolean();

			// Pairs are added without clearing AttributeTypes, and a repeated attribute type makes
			// Dictionary.Add throw.
			int attributeCount = reader.ReadInt32();
			for (int i = 0; i < attributeCount; ++i) {
				AttributeTypes.Add((RealAttributeType)reader.ReadInt32(), reader.ReadSingle());
			}
		}
		
		/// <summary>写到二进制</summary>
		public override void WriteBinary(BinaryWriter writer)
		{
			// The write order must match ReadBinary exactly, so a new field has to be added at the
			// same position in both methods.
			base.WriteBinary(writer);
			writer.Write(summonHero);
			writer.Write(summonId);
			writer.Write(SummonVisible);
			writer.Write(RandomPosition);
			writer.Write(RandomPositionRadius);
			writer.Write(AbsoluteSpace);
			writer.Write(Position.x);
			writer.Write(Position.y);
			writer.Write(Position.z);
			writer.Write(Direction.x);
			writer.Write(Direction.y);
			writer.Write(Direction.z);
			writer.Write(Mirror);
			writer.Write(BornAction);
			writer.Write(DisappearAction);
			writer.Write(ResetHP);
			writer.Write(HPWeight);
			writer.Write(ResetPhysicAttack);
			writer.Write(PhysicAttackWeight);
			writer.Write(CampInheritParent);
			writer.Write(DisplayEidolonEffectiveTime);
			writer.Write(CountLimit);
			writer.Write(DisappearWhenParentDead);
			writer.Write(PersistAlive);
			writer.Write(OffBattleWithMaster);

			// The count comes first, then each pair as an Int32 attribute type followed by a
			// single weight, in the dictionary's enumeration order.
			writer.Write(AttributeTypes.Count);
			foreach (KeyValuePair<RealAttributeType, float> keyValue in AttributeTypes) {
				writer.Write((int)keyValue.Key);
				writer.Write(keyValue.Value);
			}
		}
		
		/// <summary>读Xml</summary>
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			// The XML attribute names differ from the field names here: SummonHero fills
			// summonHero and NPCID fills summonId.
			summonHero = XmlIO.ImportBooleanAttribute(element, "SummonHero");
			summonId = XmlIO.ImportInt32Attribute(element, "NPCID");
			SummonVisible = XmlIO.ImportBooleanAttribute(element, "SummonVisible");
			RandomPosition = XmlIO.ImportBooleanAttribute(element, "RandomPosition");
			RandomPositionRadius = XmlIO.ImportSingleAttribute(element, "RandomPositionRadius", 0.0f);
			AbsoluteSpace = XmlIO.ImportBooleanAttribute(element, "AbsoluteSpace");
			Position = XmlIO.ImportVector3Attribute(element, "Position");
			Direction = XmlIO.ImportVector3Attribute(element, "Direction");
			Mirror = XmlIO.ImportBooleanAttribute(element, "Mirror");
			BornAction = XmlIO.ImportStringAttribute(element, "BornAction");
			DisappearAction = XmlIO.ImportStringAttribute(element, "DisappearAction");
			ResetHP = XmlIO.ImportBooleanAttribute(element, "ResetHP");
			HPWeight = XmlIO.ImportSingleAttribute(element, "HPWeight", 0.0f);
			ResetPhysicAttack = XmlIO.ImportBooleanAttribute(element, "ResetPhysicAttack");
			PhysicAttackWeight = XmlIO.ImportSingleAttribute(element, "PhysicAttackWeight", 0.0f);
			CampInheritParent = XmlIO.ImportBooleanAttribute(element, "CampInheritParent");
			DisplayEidolonEffectiveTime = XmlIO.ImportBooleanAttribute(element, "DisplayEidolonEffectiveTime");
			CountLimit = XmlIO.ImportInt32Attribute(element, "CountLimit");
			DisappearWhenParentDead = XmlIO.ImportBooleanAttribute(element, "DisappearWhenParentDead");
			PersistAlive = XmlIO.ImportBooleanAttribute(element, "PersistAlive");
			OffBattleWithMaster = XmlIO.ImportBooleanAttribute(element, "OffBattleWithMaster");
			// Each AttributeType child adds one entry, with Type read as an Int32 and cast to
			// RealAttributeType; a repeated Type throws, as in the binary read.
			foreach (XmlNode node in element.ChildNodes) {
				if (node.Name == "AttributeType") {
					AttributeTypes.Add((RealAttributeType)XmlIO.ImportInt32Attribute(node as XmlElement, "Type"), 
						XmlIO.ImportSingleAttribute(node as XmlElement, "Weight", 0.0f)); 
				}
			}
		}
		
		/// <summary>写Xml</summary>
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			XmlIO.ExportAttribute(doc, element, "SummonHero", summonHero);
			XmlIO.ExportAttribute(doc, element, "NPCID", summonId);
			XmlIO.ExportAttribute(doc, element, "SummonVisible", SummonVisible);
			XmlIO.ExportAttribute(doc, element, "RandomPosition", RandomPosition);
			XmlIO.ExportAttribute(doc, element, "RandomPositionRadius", RandomPositionRadius);
			XmlIO.ExportAttribute(doc, element, "AbsoluteSpace", AbsoluteSpace);
			XmlIO.ExportAttribute(doc, element, "Position", Position);
			XmlIO.ExportAttribute(doc, element, "Direction", Direction);
			XmlIO.ExportAttribute(doc, element, "Mirror", Mirror);
			XmlIO.ExportAttribute(doc, element, "BornAction", BornAction, false);
			XmlIO.ExportAttribute(doc, element, "DisappearAction", DisappearAction, false);
			XmlIO.ExportAttribute(doc, element, "ResetHP", ResetHP);
			XmlIO.ExportAttribute(doc, element, "HPWeight", HPWeight);
			XmlIO.ExportAttribute(doc, element, "ResetPhysicAttack", ResetPhysicAttack);
			XmlIO.ExportAttribute(doc, element, "PhysicAttackWeight", PhysicAttackWeight);
			XmlIO.ExportAttribute(doc, element, "CampInheritParent", CampInheritParent);
			XmlIO.ExportAttribute(doc, element, "DisplayEidolonEffectiveTime", DisplayEidolonEffectiveTime);
			XmlIO.ExportAttribute(doc, element, "CountLimit", CountLimit);
			XmlIO.ExportAttribute(doc, element, "DisappearWhenParentDead", DisappearWhenParentDead);
			XmlIO.ExportAttribute(doc, element, "PersistAlive", PersistAlive);
			XmlIO.ExportAttribute(doc, element, "OffBattleWithMaster", OffBattleWithMaster);
			// Each dictionary entry becomes its own AttributeType child element, the form ReadXml
			// looks for.
			foreach (KeyValuePair<RealAttributeType, float> keyValue in AttributeTypes) {
				XmlElement attributeTypeElement = doc.CreateElement("AttributeType");
				XmlIO.ExportAttribute(doc, attributeTypeElement, "Type", (int)keyValue.Key);
				XmlIO.ExportAttribute(doc, attributeTypeElement, "Weight", keyValue.Value);
				element.AppendChild(attributeTypeElement);
			}
		}
		#endregion
	}
}

namespace CALTAVIA.Fight
{
	/// <summary>动画播放速度</summary>
	public class TimeSlowEffectData : FxEffectData
	{
		/// <summary>时间缩放</summary>
		public float		TimeScale			= 1.0f;
		
		/// <summary>构造</summary>
		public TimeSlowEffectData():base(EffectType.TimeSlow){}
		
		/// <summary>执行效果</summary>
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// Only Character receivers are affected; anything else returns false at once.
			if (!(receiver is Character))
			{
				return false;
			}
			
			#region 设置播放速度
				
			// When IsImmediately is set, nothing is started and the method returns false.
			if(!IsImmediately)
			{
				EffectProcessor processor = receiver.GetEffectProcessor();
				// A receiver with no EffectProcessor also ends in false.
				if(processor != null)
				{
					// 手动处理一下只有不能重复添加了
					processor.DisperseEffects(EffectType);
					// 添加该效果
					Effect effect			= EffectFactory.Create(this, skill, caster, receiver, true) as Effect;
					// The GFX/SFX handle returned by the receiver is stored on the effect before
					// it starts.
					effect.EffectGFX		= receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
					// The effect starts only after DisperseEffects has been called for this
					// EffectType.
					processor.StartEffect(effect);
					
					return true;
				}
			}

			#endregion
			
			return false;
		}
		#region 持久化
		/// \brief 读二进制
		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// TimeScale is the only field after the base data in the stream.
			TimeScale		= reader.ReadSingle();
		}
		/// \brief 写二进制
		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(TimeScale);
		}
		/// \brief 读Xml
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			// The field initializer is 1.0f, but this read passes 0.0f as the third argument.
			TimeScale		= XmlIO.ImportSingleAttribute(element, "TimeScale", 0.0f);
		}
		/// \brief 写Xml
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			XmlIO.ExportAttribute(doc, element, "TimeScale", TimeScale);
		}
		#endregion
	}
}

namespace CALTAVIA.Fight
{
	/// <summary>UI对象显示效果</summary>
	/// \ingroup 战斗效果
	public class UIAppearEffectData:FxEffectData
	{
		/// \brief UI的缩放
		public FFVector2 			UIScale;
		/// \brief UI在屏幕上的位置
		public FFVector2 			UIPosition;
		/// \brief UI在屏幕上沿Z轴的角度
		public float 				UIDirection;
		/// \brief UI进入动画
		public string 				EnterAnim;
		/// \brief UI持续播放动画
		public string 				PlayAnim;
		/// \brief UI退出动画
		public string 				ExitAnim;
		
		/// \brief 构造
		public UIAppearEffectData():base(EffectType.UIAppear){}
		/// \brief 执行效果
		/// \brief receiver:接收对象
		/// \return 处理是否成功
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// Caster and receiver are not used; the UI manager receives this data and
			// EffectiveTime, and the method always returns true.
			float effectiveTime = EffectiveTime;
			//使用新的技能信息上场效果
			Singleton<FightUIManager>.Instance.ShowSkillUIEffect(this, effectiveTime);
			return true;
		}
		#region 持久化
		/// \brief 读二进制
		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// Each FFVector2 is read as two singles in x, y order, matching WriteBinary.
			UIScale			= new FFVector2(reader.ReadSingle(), reader.ReadSingle());
			UIPosition		= new FFVector2(reader.ReadSingle(), reader.ReadSingle());
			UIDirection		= reader.ReadSingle();
			EnterAnim		= reader.ReadString();
			PlayAnim		= reader.ReadString();
			ExitAnim		= reader.ReadString();
		}
		/// \brief 写二进制
		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			writer.Write(UIScale.x);
			writer.Write(UIScale.y);
			writer.Write(UIPosition.x);
			writer.Write(UIPosition.y);
			writer.Write(UIDirection);
			// The three animation names are written in enter, play, exit order, as ReadBinary
			// expects.
			writer.Write(EnterAnim);
			writer.Write(PlayAnim);
			writer.Write(ExitAnim);
		}
		/// \brief 读Xml
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			UIScale			= XmlIO.ImportVector2Attribute(element, "UIScale");
			UIPosition		= XmlIO.ImportVector2Attribute(element, "UIPosition");
			UIDirection		= XmlIO.ImportSingleAttribute(element, "UIDirection", 0.0f);
			EnterAnim		= XmlIO.ImportStringAttribute(element, "EnterAnim");
			PlayAnim		= XmlIO.ImportStringAttribute(element, "PlayAnim");
			ExitAnim		= XmlIO.ImportStringAttribute(element, "ExitAnim");
		}
		/// \brief 写Xml
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			XmlIO.ExportAttribute(doc, element, "UIScale", UIScale);
			XmlIO.ExportAttribute(doc, element, "UIPosition", UIPosition);
			XmlIO.ExportAttribute(doc, element, "UIDirection", UIDirection);
			XmlIO.ExportAttribute(doc, element, "EnterAnim", EnterAnim, false);
			XmlIO.ExportAttribute(doc, element, "PlayAnim", PlayAnim, false);
			XmlIO.ExportAttribute(doc, element, "ExitAnim", ExitAnim, false);
		}
		#endregion
	}
}

namespace CALTAVIA.Fight
{
	public class VanishEffectData : FxEffectData
	{
		/// <summary>构造</summary>
		public VanishEffectData():base(EffectType.Vanish){}
		
		/// <summary>执行效果</summary>
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// As with time slow, only Character receivers are handled.
			if (!(receiver is Character))
			{
				return false;
			}
			
			#region 添加消失效果
				
			// Setting IsImmediately turns this into a no-op that returns false.
			if(!IsImmediately)
			{
				EffectProcessor processor = receiver.GetEffectProcessor();
				if(processor != null)
				{
					// 手动处理一下只有不能重复添加了
					processor.DisperseEffects(EffectType);
					// 添加该效果
					Effect effect			= EffectFactory.Create(this, skill, caster, receiver, true) as Effect;
					// The GFX/SFX plays on the receiver, and its handle is kept on the new effect.
					effect.EffectGFX		= receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
					processor.StartEffect(effect);
					
					return true;
				}
			}

			#endregion

			return false;
		}
		#region 持久化
		/// \brief 读二进制
		public override void ReadBinary(BinaryReader reader)
		{
			// Vanish adds no fields, so all four persistence methods only delegate to the base
			// class.
			base.ReadBinary(reader);
		}
		/// \brief 写二进制
		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
		}
		/// \brief 读Xml
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
		}
		/// \brief 写Xml
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
		}
		#endregion
	}
}

namespace CALTAVIA.Fight
{
	public class ZoomEffectData : FxEffectData
	{
		/// <summary>
		/// The list reference never changes; ReadBinary and ReadXml append frames to it.
		/// </summary>
		public readonly List<ZoomKeyFrame> frames = new List<ZoomKeyFrame>();
		
		/// <summary>构造</summary>
		public ZoomEffectData():base(EffectType.Zoom){}
		/// <summary>只是影响于施术者</summary>
		public override bool OnlyUseCaster(){return true;}
		
		/// <summary>执行效果</summary>
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			#region 特效的有效
			
			// The effect is skipped when IsEffectEffective rejects the caster for the zoom
			// constant.
			if(!IsEffectEffective(caster, Config.skilleffectconst.zoom))
			{
				return false;
			}
			
			#endregion
			
			#region 添加镜头缩放效果
				
			// The caster is cast to ISkillReceiver to reach its processor, so a caster that does
			// not implement that interface throws InvalidCastException.
			EffectProcessor processor = ((ISkillReceiver)caster).GetEffectProcessor();
			if(processor != null)
			{
				if(!IsImmediately)
				{
					// 手动处理一下只有不能重复添加了
					processor.DisperseEffects(EffectType);
					// 添加该效果
					Effect effect			= EffectFactory.Create(this, skill, caster, null, true) as Effect;
					// The GFX/SFX plays on the caster, and the factory was given null as the
					// receiver.
					effect.EffectGFX		= caster.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
					processor.StartEffect(effect);
					
					return true;
				}
			}

			#endregion
			
			return false;
		}
		#region 持久化
		/// \brief 读二进制
		public override void ReadBinary(BinaryReader reader)
		{
			base.ReadBinary(reader);
			// Each frame takes twelve values: an Int64 CreateTime, four singles for zoom in, stay,
			// zoom out and follow distance, two three-single vectors, then FOV.
			int frameCount		= reader.ReadInt32();
			for (int i = 0; i < frameCount; ++i)
			{
				long createTime			= reader.ReadInt64();
				float zoomInTime		= reader.ReadSingle();
				float stayTime			= reader.ReadSingle();
				float zoomOutTime		= reader.ReadSingle();
				float followDistance	= reader.ReadSingle();
				FFVector3 followRelativePosition	= new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
				FFVector3 followRelativeRotation	= new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
				float fOV				= reader.ReadSingle();
				frames.Add(new ZoomKeyFrame(createTime, zoomInTime, stayTime, zoomOutTime, followDistance, followRelativePosition, followRelativeRotation, fOV));
			}

			// Frames loaded from binary are sorted with ZoomKeyFrame.Compare.
			frames.Sort(ZoomKeyFrame.Compare);
		}
		/// \brief 写二进制
		public override void WriteBinary(BinaryWriter writer)
		{
			base.WriteBinary(writer);
			// Sorting before writing puts frames in the file in Compare order, whatever order they
			// were added in.
			frames.Sort(ZoomKeyFrame.Compare);
			writer.Write(frames.Count);
			for (int i = 0; i < frames.Count; ++i)
			{
				writer.Write(frames[i].CreateTime);
				writer.Write(frames[i].ZoomInTime);
				writer.Write(frames[i].StayTime);
				writer.Write(frames[i].ZoomOutTime);
				writer.Write(frames[i].FollowDistance);
				writer.Write(frames[i].FollowRelativePosition.x);
				writer.Write(frames[i].FollowRelativePosition.y);
				writer.Write(frames[i].FollowRelativePosition.z);
				writer.Write(frames[i].FollowRelativeRotation.x);
				writer.Write(frames[i].FollowRelativeRotation.y);
				writer.Write(frames[i].FollowRelativeRotation.z);
				writer.Write(frames[i].FOV);
			}
		}
		/// \brief 读Xml
		public override void ReadXml(XmlElement element)
		{
			base.ReadXml(element);
			// Frames sit under a ZoomKeyFrames child; when it is missing, no frames are added.
			// Unlike ReadBinary, frames read here are not sorted.
			XmlElement framesElement			= element["ZoomKeyFrames"];
			if (framesElement != null)
			{
				foreach (XmlNode node in framesElement.ChildNodes)
				{
					if (node.Name == "ZoomKeyFrame")
					{
						XmlElement keyFrameElement	= node as XmlElement;
						long createTime				= XmlIO.ImportInt64Attribute(keyFrameElement, "CreateTime");
						float zoomInTime			= XmlIO.ImportSingleAttribute(keyFrameElement, "ZoomInTime", 0.0f);
						float stayTime				= XmlIO.ImportSingleAttribute(keyFrameElement, "StayTime", 0.0f);
						float zoomOutTime			= XmlIO.ImportSingleAttribute(keyFrameElement, "ZoomOutTime", 0.0f);
						float followDistance		= XmlIO.ImportSingleAttribute(keyFrameElement, "FollowDistance", 0.0f);
						FFVector3 followRelativePosition	= XmlIO.ImportVector3Attribute(keyFrameElement, "FollowRelativePosition");
						FFVector3 followRelativeRotation	= XmlIO.ImportVector3Attribute(keyFrameElement, "FollowRelativeRotation");
						float fOV					= XmlIO.ImportSingleAttribute(keyFrameElement, "FOV", 0.0f);
						frames.Add(new ZoomKeyFrame(createTime, zoomInTime, stayTime, zoomOutTime, followDistance, followRelativePosition, followRelativeRotation, fOV));
					}
				}
			}
		}
		/// \brief 写Xml
		public override void WriteXml(XmlDocument doc, XmlElement element)
		{
			base.WriteXml(doc, element);
			// The ZoomKeyFrames element is written even when there are no frames, and frames are
			// exported in their current list order.
			XmlElement framesElement			= doc.CreateElement("ZoomKeyFrames");
			foreach (ZoomKeyFrame keyFrame in frames)
			{
				XmlElement keyFrameElement		= doc.CreateElement("ZoomKeyFrame");
				XmlIO.ExportAttribute(doc, keyFrameElement, "CreateTime", keyFrame.CreateTime);
				XmlIO.ExportAttribute(doc, keyFrameElement, "ZoomInTime", keyFrame.ZoomInTime);
				XmlIO.ExportAttribute(doc, keyFrameElement, "StayTime", keyFrame.StayTime);
				XmlIO.ExportAttribute(doc, keyFrameElement, "ZoomOutTime", keyFrame.ZoomOutTime);
				XmlIO.ExportAttribute(doc, keyFrameElement, "FollowDistance", keyFrame.FollowDistance);
				XmlIO.ExportAttribute(doc, keyFrameElement, "FollowRelativePosition", keyFrame.FollowRelativePosition);
				XmlIO.ExportAttribute(doc, keyFrameElement, "FollowRelativeRotation", keyFrame.FollowRelativeRotation);
				XmlIO.ExportAttribute(doc, keyFrameElement, "FOV", keyFrame.FOV);
				framesElement.AppendChild(keyFrameElement);
			}

			element.AppendChild(framesElement);
		}
		#endregion
	}
}
