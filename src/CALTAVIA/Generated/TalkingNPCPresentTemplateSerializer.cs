/*
 * Converts a TalkingNPCPresentTemplate to and from binary. It writes one presence flag, then every
 * field in alphabetical order of name, each as a raw primitive or through a nested serializer. The
 * stream has no field tags, so only position identifies a value, and Read and Write must list the
 * same fields in the same order.
 */
using System;
namespace CALTAVIA.Generated {
	public class TalkingNPCPresentTemplateSerializer: IConfigSerializer {
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); } 
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.TalkingNPCPresentTemplate)o);}
		public static Metadata.TalkingNPCPresentTemplate Read(System.IO.BinaryReader o) {
			if(!o.ReadBoolean()) return null;
			Metadata.TalkingNPCPresentTemplate v = new Metadata.TalkingNPCPresentTemplate();
			// Each primitive uses its fixed BinaryReader width: four bytes for Single and Int32,
			// one byte for Boolean. Changing a field's type in one method but not the other shifts
			// every later field.
			v.autoSpeakCD = (System.Single)o.ReadSingle();
			v.autoSpeakDistance = (System.Single)o.ReadSingle();
			// This is handed to ArrayTalkingNPCAutoSpeakTemplateSerializer, whose bytes sit inline
			// at this point. Its own Read and Write must stay paired for the later fields to line
			// up.
			v.autoSpeakPresents = ArrayTalkingNPCAutoSpeakTemplateSerializer.Read(o);
			v.battlePartnerIndex = (System.Int32)o.ReadInt32();
			v.bloodBarLength = (System.Single)o.ReadSingle();
			v.bloodBarMarkCount = (System.Int32)o.ReadInt32();
			v.bodyShape = (System.Int32)o.ReadInt32();
			// casualAction is handled the same inline way, through ArrayStringSerializer.
			v.casualAction = ArrayStringSerializer.Read(o);
			v.casualActionPlayInterval = (System.Single)o.ReadSingle();
			v.characterViewID = (System.Int32)o.ReadInt32();
			v.collideWithCollisionBox = (System.Boolean)o.ReadBoolean();
			v.damageNumShowHeight = (System.Single)o.ReadSingle();
			v.deadBodySink = (System.Boolean)o.ReadBoolean();
			v.deadTime = (System.Single)o.ReadSingle();
			// String fields like this one can be null on their own even when the template is not,
			// because StringSerializer writes its own presence flag.
			v.eliteMonsterBloodBarSprite = StringSerializer.Read(o);
			v.factionCourtesanTitleId = (System.Int32)o.ReadInt32();
			v.has_death_posture = (System.Boolean)o.ReadBoolean();
			// The three offsets go through FFVector3Serializer in center, head, hit order,
			// matching Write.
			v.hh_center_offset = FFVector3Serializer.Read(o);
			v.hh_head_offset = FFVector3Serializer.Read(o);
			v.hh_hit_offset = FFVector3Serializer.Read(o);
			v.hitBoxRadius = (System.Single)o.ReadSingle();
			v.id = (System.Int32)o.ReadInt32();
			v.isForceCameraFocus = (System.Boolean)o.ReadBoolean();
			v.isStatic = (System.Boolean)o.ReadBoolean();
			v.moduleIcon = StringSerializer.Read(o);
			v.moduleText = StringSerializer.Read(o);
			v.normalAudio = StringSerializer.Read(o);
			v.originMoveSpeed = (System.Single)o.ReadSingle();
			v.physicsHeight = (System.Single)o.ReadSingle();
			v.physicsRadius = (System.Single)o.ReadSingle();
			// rankingType is stored as its Int32 value and cast back. The cast does not check that
			// the number names a defined RankingType member, so any stored integer passes through.
			v.rankingType = (RankingType)o.ReadInt32();
			v.talkBegin = StringSerializer.Read(o);
			v.talkEnd = StringSerializer.Read(o);
			v.talkLoop = StringSerializer.Read(o);
			v.text = StringSerializer.Read(o);
			v.titleHeight = (System.Single)o.ReadSingle();
			v.troopPartnerIndex = (System.Int32)o.ReadInt32();
			v.useBattlePartnerView = (System.Boolean)o.ReadBoolean();
			v.useFactionCourtesan = (System.Boolean)o.ReadBoolean();
			v.useRankingPresent = (System.Boolean)o.ReadBoolean();
			v.useTroopPartnerView = (System.Boolean)o.ReadBoolean();
			v.visualRadius = (System.Single)o.ReadSingle();
			return v;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.TalkingNPCPresentTemplate d) {
			// Write mirrors Read field for field. A new field must go at the same position in both
			// methods, or every later value is misread.
			o.Write(d != null);
			if(d == null) return;
			o.Write(d.autoSpeakCD);
			o.Write(d.autoSpeakDistance);
			ArrayTalkingNPCAutoSpeakTemplateSerializer.Write(o, d.autoSpeakPresents);
			o.Write(d.battlePartnerIndex);
			o.Write(d.bloodBarLength);
			o.Write(d.bloodBarMarkCount);
			o.Write(d.bodyShape);
			ArrayStringSerializer.Write(o, d.casualAction);
			o.Write(d.casualActionPlayInterval);
			o.Write(d.characterViewID);
			o.Write(d.collideWithCollisionBox);
			o.Write(d.damageNumShowHeight);
			o.Write(d.deadBodySink);
			o.Write(d.deadTime);
			StringSerializer.Write(o, d.eliteMonsterBloodBarSprite);
			o.Write(d.factionCourtesanTitleId);
			o.Write(d.has_death_posture);
			FFVector3Serializer.Write(o, d.hh_center_offset);
			FFVector3Serializer.Write(o, d.hh_head_offset);
			FFVector3Serializer.Write(o, d.hh_hit_offset);
			o.Write(d.hitBoxRadius);
			o.Write(d.id);
			o.Write(d.isForceCameraFocus);
			o.Write(d.isStatic);
			StringSerializer.Write(o, d.moduleIcon);
			StringSerializer.Write(o, d.moduleText);
			StringSerializer.Write(o, d.normalAudio);
			o.Write(d.originMoveSpeed);
			o.Write(d.physicsHeight);
			o.Write(d.physicsRadius);
			// The enum is cast to Int32 so it occupies the four bytes that ReadInt32 expects.
			o.Write((Int32)d.rankingType);
			StringSerializer.Write(o, d.talkBegin);
			StringSerializer.Write(o, d.talkEnd);
			StringSerializer.Write(o, d.talkLoop);
			StringSerializer.Write(o, d.text);
			o.Write(d.titleHeight);
			o.Write(d.troopPartnerIndex);
			o.Write(d.useBattlePartnerView);
			o.Write(d.useFactionCourtesan);
			o.Write(d.useRankingPresent);
			o.Write(d.useTroopPartnerView);
			o.Write(d.visualRadius);
		}
	}
}
