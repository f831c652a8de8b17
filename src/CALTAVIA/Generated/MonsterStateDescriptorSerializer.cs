/*
 * Stores a MonsterStateDescriptor as a presence flag, then seven fields: a character id Int32,
 * three bools, two more Int32s and a final bool, restored in the same order.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterStateDescriptorSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterStateDescriptor )o );
		}

		public static Metadata.MonsterStateDescriptor Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterStateDescriptor();
			d.characterID = o.ReadInt32();
			// ReadBoolean returns true for any nonzero byte, so only a zero byte reads as false.
			d.completeWhenError = o.ReadBoolean();
			d.dead_alive = o.ReadBoolean();
			d.expectResult = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.templateID = o.ReadInt32();
			d.useTemplate = o.ReadBoolean();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterStateDescriptor d )
		{
			// A non-null descriptor writes 17 bytes: a 1-byte flag, three 4-byte Int32s and four
			// 1-byte bools.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.characterID );
			o.Write( d.completeWhenError );
			o.Write( d.dead_alive );
			o.Write( d.expectResult );
			o.Write( d.id );
			o.Write( d.templateID );
			o.Write( d.useTemplate );
		}
	} 


}
