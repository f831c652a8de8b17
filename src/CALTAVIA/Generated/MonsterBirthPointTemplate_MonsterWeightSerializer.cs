/*
 * Reads and writes one MonsterBirthPointTemplate.MonsterWeight entry as a presence flag followed
 * by three Int32 values: max count, monster id and weight.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterBirthPointTemplate_MonsterWeightSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterBirthPointTemplate.MonsterWeight )o );
		}

		public static Metadata.MonsterBirthPointTemplate.MonsterWeight Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterBirthPointTemplate.MonsterWeight();
			// This order must match Write exactly, because all three fields are Int32 and a wrong
			// order would not fail.
			d.max_count = o.ReadInt32();
			d.monster_id = o.ReadInt32();
			d.monster_weight = o.ReadInt32();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterBirthPointTemplate.MonsterWeight d )
		{
			// A non-null entry takes 13 bytes (1 flag plus 3 × 4), and a null one takes 1.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.max_count );
			o.Write( d.monster_id );
			o.Write( d.monster_weight );
		}
	} 


}
