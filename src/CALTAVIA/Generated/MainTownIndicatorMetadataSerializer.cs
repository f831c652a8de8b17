/*
 * Converts a MainTownIndicatorMetadata to and from a binary stream as a presence byte, then one
 * bool and four floats in a fixed order. The interface members forward to the static Read and
 * Write, which must stay in step field for field.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MainTownIndicatorMetadataSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MainTownIndicatorMetadata )o );
		}

		public static Metadata.MainTownIndicatorMetadata Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MainTownIndicatorMetadata();
			d.disappear = o.ReadBoolean();
			d.idleTimeMax = o.ReadSingle();
			d.idleTimeMin = o.ReadSingle();
			d.radius = o.ReadSingle();
			d.weight = o.ReadSingle();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MainTownIndicatorMetadata d )
		{
			// A non-null record takes 18 bytes: a 1-byte flag, a 1-byte bool and four 4-byte
			// floats.
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.disappear );
			o.Write( d.idleTimeMax );
			o.Write( d.idleTimeMin );
			o.Write( d.radius );
			o.Write( d.weight );
		}
	} 


}
