/*
 * Serializes ConfFlowerConst as a presence flag and two Int32 values. LuaWrite and Write emit the
 * same bytes, and Read reverses them.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFlowerConstSerializer : IConfigSerializer
{
    /// <summary>
    /// Writes the same flag and two ints as Write, so Read can also consume this output.
    /// </summary>
    public static void LuaWrite( BinaryWriter o, ConfFlowerConst d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.flower_record_max_count );
		o.Write( d.msg_max_letters );
	}

    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (ConfFlowerConst)o );
	}

	public static ConfFlowerConst Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		ConfFlowerConst d = new ConfFlowerConst();
		d.flower_record_max_count = o.ReadInt32();
		d.msg_max_letters = o.ReadInt32();
		return d;
	}

	public static void Write( BinaryWriter o, ConfFlowerConst d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.flower_record_max_count );
		o.Write( d.msg_max_letters );
	}
}}
