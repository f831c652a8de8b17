/*
 * Converts a MonsterBirthPointMetadata to and from binary. The layout is a presence flag, three
 * Int32 fields, the orientation and position vectors, then the unit type enum stored as an Int32.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterBirthPointMetadataSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterBirthPointMetadata )o );
		}

		public static Metadata.MonsterBirthPointMetadata Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterBirthPointMetadata();
			d.group = o.ReadInt32();
			d.id = o.ReadInt32();
			d.monsterBirthPointTemplateID = o.ReadInt32();
			// Orientation comes before position in the stream; both use the FFVector3 layout, so a
			// swapped order would go unnoticed at read time.
			d.orientation = FFVector3Serializer.Read(o);
			d.position = FFVector3Serializer.Read(o);
			// The cast accepts any Int32, even one that no StageUnitMetadataType member names.
			d.type = (Metadata.StageUnitMetadataType)o.ReadInt32();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterBirthPointMetadata d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.group );
			o.Write( d.id );
			o.Write( d.monsterBirthPointTemplateID );
			FFVector3Serializer.Write(o, d.orientation);
			FFVector3Serializer.Write(o, d.position);
			o.Write( (int)d.type );
		}
	} 


}
