/*
 * Reads and writes a MonsterGroupBirthPointTemplate.MonsterCount entry as a presence flag, then
 * the birth point id and the count as Int32 values.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterGroupBirthPointTemplate_MonsterCountSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterGroupBirthPointTemplate.MonsterCount )o );
		}

		public static Metadata.MonsterGroupBirthPointTemplate.MonsterCount Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterGroupBirthPointTemplate.MonsterCount();
			// Both fields are Int32, so reading them in the wrong order would silently swap the id
			// and the count.
			d.birth_point_id = o.ReadInt32();
			d.count = o.ReadInt32();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterGroupBirthPointTemplate.MonsterCount d )
		{
			// A non-null entry takes 9 bytes: a 1-byte flag plus two 4-byte Int32 values.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.birth_point_id );
			o.Write( d.count );
		}
	} 


}
