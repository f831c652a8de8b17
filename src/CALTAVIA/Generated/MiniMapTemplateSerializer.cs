/*
 * Serializes a MiniMapTemplate as a presence flag, its id, the bundle string and two corner
 * vectors. Read restores the fields in the exact order Write emits them, with the bottom-left
 * corner before the top-right.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MiniMapTemplateSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MiniMapTemplate )o );
		}

		public static Metadata.MiniMapTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MiniMapTemplate();
			d.id = o.ReadInt32();
			d.map_bundle = StringSerializer.Read(o);
			// Both corners share one vector type, so swapping these two reads would load them
			// reversed without any error.
			d.mapping_bottom_left = FFVector3Serializer.Read(o);
			d.mapping_top_right = FFVector3Serializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MiniMapTemplate d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.id );
			StringSerializer.Write( o, d.map_bundle );
			FFVector3Serializer.Write(o, d.mapping_bottom_left);
			FFVector3Serializer.Write(o, d.mapping_top_right);
		}
	} 


}
