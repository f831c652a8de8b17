/*
 * Serializes a MonsterGroupBirthPointMetadata. After the presence flag come fifteen fields, mixing
 * an FFVector2, floats, Int32s, two bools, two FFVector3 values and two enums stored as Int32.
 * Read and Write walk the fields in one shared order, so any added, removed or reordered field
 * must change in both.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterGroupBirthPointMetadataSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterGroupBirthPointMetadata )o );
		}

		public static Metadata.MonsterGroupBirthPointMetadata Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterGroupBirthPointMetadata();
			// The area half size goes through FFVector2Serializer, whose layout differs from the
			// FFVector3 fields further down.
			d.areaHalfSize = FFVector2Serializer.Read(o);
			d.areaYAxisAngel = o.ReadSingle();
			d.group = o.ReadInt32();
			d.id = o.ReadInt32();
			d.maxRecycleTimes = o.ReadInt32();
			d.monsterGroupBirthPointTemplateID = o.ReadInt32();
			d.offset = o.ReadSingle();
			d.orientation = FFVector3Serializer.Read(o);
			d.overrideAI = o.ReadInt32();
			d.position = FFVector3Serializer.Read(o);
			// BirthPositionType, like StageUnitMetadataType below, is written as a plain Int32
			// cast, so any stored number comes back as an enum value.
			d.positionType = (Metadata.BirthPositionType)o.ReadInt32();
			d.recycle = o.ReadBoolean();
			d.recycleEscape = o.ReadSingle();
			d.towardsToLeader = o.ReadBoolean();
			d.type = (Metadata.StageUnitMetadataType)o.ReadInt32();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterGroupBirthPointMetadata d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			FFVector2Serializer.Write(o, d.areaHalfSize);
			o.Write( d.areaYAxisAngel );
			o.Write( d.group );
			o.Write( d.id );
			o.Write( d.maxRecycleTimes );
			o.Write( d.monsterGroupBirthPointTemplateID );
			o.Write( d.offset );
			FFVector3Serializer.Write(o, d.orientation);
			o.Write( d.overrideAI );
			FFVector3Serializer.Write(o, d.position);
			o.Write( (int)d.positionType );
			o.Write( d.recycle );
			o.Write( d.recycleEscape );
			o.Write( d.towardsToLeader );
			o.Write( (int)d.type );
		}
	} 


}
