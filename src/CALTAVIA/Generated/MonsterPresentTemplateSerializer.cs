/*
 * Converts a MonsterPresentTemplate to and from binary. After the presence flag, twenty-nine
 * fields follow in a fixed order: Int32s, floats, bools, two strings, three vector offsets and the
 * ranking type enum. Strings and vectors go through StringSerializer and FFVector3Serializer, and
 * every other field uses the BinaryReader and BinaryWriter primitives directly.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterPresentTemplateSerializer : IConfigSerializer
	{
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read( reader );
		}

		void IConfigSerializer.Write( BinaryWriter writer, object o )
		{
			Write( writer, ( Metadata.MonsterPresentTemplate )o );
		}

		public static Metadata.MonsterPresentTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterPresentTemplate();
			// The stream carries no field tags, only positions, so the 29 reads here must match
			// the 29 writes in Write one to one.
			d.battlePartnerIndex = o.ReadInt32();
			d.bloodBarLength = o.ReadSingle();
			d.bloodBarMarkCount = o.ReadInt32();
			d.bodyShape = o.ReadInt32();
			d.characterViewID = o.ReadInt32();
			d.collideWithCollisionBox = o.ReadBoolean();
			d.damageNumShowHeight = o.ReadSingle();
			d.deadBodySink = o.ReadBoolean();
			d.deadTime = o.ReadSingle();
			d.eliteMonsterBloodBarSprite = StringSerializer.Read(o);
			d.factionCourtesanTitleId = o.ReadInt32();
			d.has_death_posture = o.ReadBoolean();
			// The three offset vectors are written in the order center, head, hit; Read must take
			// them in that order because all three share one layout.
			d.hh_center_offset = FFVector3Serializer.Read(o);
			d.hh_head_offset = FFVector3Serializer.Read(o);
			d.hh_hit_offset = FFVector3Serializer.Read(o);
			d.hitBoxRadius = o.ReadSingle();
			d.id = o.ReadInt32();
			d.originMoveSpeed = o.ReadSingle();
			d.physicsHeight = o.ReadSingle();
			d.physicsRadius = o.ReadSingle();
			// RankingType is named without the Metadata prefix, unlike the other enums here. It is
			// still stored as an Int32 cast, so numbers that no member names pass through.
			d.rankingType = (RankingType)o.ReadInt32();
			d.text = StringSerializer.Read(o);
			d.titleHeight = o.ReadSingle();
			d.troopPartnerIndex = o.ReadInt32();
			// The four use* flags, followed by visualRadius, close the record; each bool costs one
			// byte.
			d.useBattlePartnerView = o.ReadBoolean();
			d.useFactionCourtesan = o.ReadBoolean();
			d.useRankingPresent = o.ReadBoolean();
			d.useTroopPartnerView = o.ReadBoolean();
			d.visualRadius = o.ReadSingle();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterPresentTemplate d )
		{
			// A null template is written as a single false byte with none of its fields.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.battlePartnerIndex );
			o.Write( d.bloodBarLength );
			o.Write( d.bloodBarMarkCount );
			o.Write( d.bodyShape );
			o.Write( d.characterViewID );
			o.Write( d.collideWithCollisionBox );
			o.Write( d.damageNumShowHeight );
			o.Write( d.deadBodySink );
			o.Write( d.deadTime );
			StringSerializer.Write( o, d.eliteMonsterBloodBarSprite );
			o.Write( d.factionCourtesanTitleId );
			o.Write( d.has_death_posture );
			FFVector3Serializer.Write(o, d.hh_center_offset);
			FFVector3Serializer.Write(o, d.hh_head_offset);
			FFVector3Serializer.Write(o, d.hh_hit_offset);
			o.Write( d.hitBoxRadius );
			o.Write( d.id );
			o.Write( d.originMoveSpeed );
			o.Write( d.physicsHeight );
			o.Write( d.physicsRadius );
			o.Write( (int)d.rankingType );
			StringSerializer.Write( o, d.text );
			o.Write( d.titleHeight );
			o.Write( d.troopPartnerIndex );
			o.Write( d.useBattlePartnerView );
			o.Write( d.useFactionCourtesan );
			o.Write( d.useRankingPresent );
			o.Write( d.useTroopPartnerView );
			o.Write( d.visualRadius );
		}
	} 


}
