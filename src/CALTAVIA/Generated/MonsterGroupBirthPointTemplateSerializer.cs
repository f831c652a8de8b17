/*
 * Serializes a MonsterGroupBirthPointTemplate as a presence flag, its id, the monsters array
 * through ArrayMonsterGroupBirthPointTemplate_MonsterCountSerializer, and the text string. Read
 * mirrors Write.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterGroupBirthPointTemplateSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterGroupBirthPointTemplate )o );
		}

		public static Metadata.MonsterGroupBirthPointTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterGroupBirthPointTemplate();
			d.id = o.ReadInt32();
			// The text string follows the array's bytes, so it can be read only once the array
			// serializer has consumed them.
			d.monsters = ArrayMonsterGroupBirthPointTemplate_MonsterCountSerializer.Read(o);
			d.text = StringSerializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterGroupBirthPointTemplate d )
		{
			// For a null template only the false flag is written, and Read returns null after
			// consuming that one byte.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.id );
			ArrayMonsterGroupBirthPointTemplate_MonsterCountSerializer.Write(o, d.monsters);
			StringSerializer.Write( o, d.text );
		}
	} 


}
