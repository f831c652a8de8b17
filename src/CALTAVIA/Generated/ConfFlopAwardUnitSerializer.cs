/*
 * Serializes ConfFlopAwardUnit as a presence flag and three Int32 values, award, miss_delta and
 * weight, in that order on both sides. A present unit takes 13 bytes.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFlopAwardUnitSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (ConfFlopAwardUnit)o );
	}

	public static ConfFlopAwardUnit Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		ConfFlopAwardUnit d = new ConfFlopAwardUnit();
		d.award = o.ReadInt32();
		d.miss_delta = o.ReadInt32();
		d.weight = o.ReadInt32();
		return d;
	}

	public static void Write( BinaryWriter o, ConfFlopAwardUnit d )
	{
		// Null writes only the false byte, and Read maps that byte back to null.
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.award );
		o.Write( d.miss_delta );
		o.Write( d.weight );
	}
}}
