/*
 * Stores an Anim.Config.MessageParam as a presence flag followed by its message string; unlike its
 * neighbours, this type sits in Anim.Config rather than Metadata.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MessageParamSerializer : IConfigSerializer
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
			Write( writer, ( Anim.Config.MessageParam )o );
		}

		public static Anim.Config.MessageParam Read( BinaryReader o )
		{
			// A false flag means the writer was given null, and no string follows in the stream.
			if ( !o.ReadBoolean() ) return null;
			var d = new Anim.Config.MessageParam();
			d.message = StringSerializer.Read(o);
			return d;
		}

		public static void Write( BinaryWriter o, Anim.Config.MessageParam d )
		{
			o.Write( d != null );
			if ( d == null ) return;
			StringSerializer.Write( o, d.message );
		}
	} 


}
