/*
 * Reads and writes ConfFlopAward as a presence flag, an Int32 level, then a units array whose
 * encoding is left to ArrayConfFlopAwardUnitSerializer. Read and Write both keep level before
 * units.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFlopAwardSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (ConfFlopAward)o );
	}

	public static ConfFlopAward Read( BinaryReader o )
	{
		// A false flag returns null, and the units array is never read.
		if ( !o.ReadBoolean() ) return null;
		ConfFlopAward d = new ConfFlopAward();
		d.level = o.ReadInt32();
		d.units = ArrayConfFlopAwardUnitSerializer.Read( o );
		return d;
	}

	public static void Write( BinaryWriter o, ConfFlopAward d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.level );
		ArrayConfFlopAwardUnitSerializer.Write( o, d.units );
	}
}}
