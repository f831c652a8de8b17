/*
 * Reads and writes a MaterialProperty as a presence flag followed by its seven fields. Color,
 * strings and the vector go through their own serializers, and the enum is stored as an Int32.
 * Read must consume exactly the sequence that Write produces.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MaterialPropertySerializer : IConfigSerializer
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
			Write( writer, ( Metadata.MaterialProperty )o );
		}

		public static Metadata.MaterialProperty Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MaterialProperty();
			d.color = FFColorSerializer.Read(o);
			d.integer = o.ReadInt32();
			d.key = StringSerializer.Read(o);
			d.single = o.ReadSingle();
			d.tex = StringSerializer.Read(o);
			// Any stored Int32 casts to PropertyValueType without error, including a number that
			// no member names.
			d.type = (Metadata.PropertyValueType)o.ReadInt32();
			d.vec = FFVector3Serializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MaterialProperty d )
		{
			// A null property writes only a false byte and nothing else.
			o.Write( d != null );
			if ( d == null ) return;
			FFColorSerializer.Write(o, d.color);
			o.Write( d.integer );
			StringSerializer.Write( o, d.key );
			o.Write( d.single );
			StringSerializer.Write( o, d.tex );
			o.Write( (int)d.type );
			FFVector3Serializer.Write(o, d.vec);
		}
	} 


}
