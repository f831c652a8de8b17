/*
 * Serializes a MaterialTemplate as a presence flag, then its id, then the property array through
 * ArrayMaterialPropertySerializer, then the shader string. Read and Write keep that order.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MaterialTemplateSerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MaterialTemplate )o );
		}

		public static Metadata.MaterialTemplate Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MaterialTemplate();
			d.id = o.ReadInt32();
			// The array serializer consumes its own bytes at this point, so the shader string can
			// be read only after it.
			d.preportys = ArrayMaterialPropertySerializer.Read(o);
			d.shader = StringSerializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MaterialTemplate d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.id );
			ArrayMaterialPropertySerializer.Write(o, d.preportys);
			StringSerializer.Write( o, d.shader );
		}
	} 


}
