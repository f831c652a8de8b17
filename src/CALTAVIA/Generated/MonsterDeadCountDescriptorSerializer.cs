/*
 * Stores a MonsterDeadCountDescriptor as a presence flag, then a bool, an Int32, a bool and an
 * Int32, read back in the same sequence.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterDeadCountDescriptorSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MonsterDeadCountDescriptor )o );
		}

		public static Metadata.MonsterDeadCountDescriptor Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterDeadCountDescriptor();
			// ReadBoolean treats any nonzero byte as true.
			d.completeWhenError = o.ReadBoolean();
			d.count = o.ReadInt32();
			d.expectResult = o.ReadBoolean();
			d.id = o.ReadInt32();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterDeadCountDescriptor d )
		{
			// For example, a non-null descriptor writes 1 + 1 + 4 + 1 + 4 = 11 bytes.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.completeWhenError );
			o.Write( d.count );
			o.Write( d.expectResult );
			o.Write( d.id );
		}
	} 


}
