/*
 * Serializes a MonsterBirthPointTemplate as a presence flag, its id, the monsters array and then
 * the text string. The array is handed to ArrayMonsterBirthPointTemplate_MonsterWeightSerializer,
 * and Read and Write list the fields in the same order.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterBirthPointTemplateSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterBirthPointTemplate )o );
		}

		public static Metadata.MonsterBirthPointTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterBirthPointTemplate();
			d.id = o.ReadInt32();
			// The array's bytes sit between id and text, so text is read only after the array
			// serializer has consumed them.
			d.monsters = ArrayMonsterBirthPointTemplate_MonsterWeightSerializer.Read(o);
			d.text = StringSerializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterBirthPointTemplate d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.id );
			ArrayMonsterBirthPointTemplate_MonsterWeightSerializer.Write(o, d.monsters);
			StringSerializer.Write( o, d.text );
		}
	} 


}
