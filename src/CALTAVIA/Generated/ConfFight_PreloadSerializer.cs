/*
 * Converts Metadata.ConfFight.Preload to and from binary, in the same order on both sides. The
 * layout is a presence flag, two bools around an int, then two string arrays handled by
 * ArrayStringSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_PreloadSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.Preload)o );
	}

	public static Metadata.ConfFight.Preload Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.Preload d = new Metadata.ConfFight.Preload();
		d.preloadBattleUnits = o.ReadBoolean();
		d.preloadCount = o.ReadInt32();
		d.preloadMainTownNPC = o.ReadBoolean();
		// The two arrays are read in the order Write emits them, maintown first. Swapping these
		// lines on one side only would put each array's data into the other field.
		d.preloadMaintownSoloFiles = ArrayStringSerializer.Read( o );
		d.preloadSoloFiles = ArrayStringSerializer.Read( o );
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.Preload d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.preloadBattleUnits );
		o.Write( d.preloadCount );
		o.Write( d.preloadMainTownNPC );
		ArrayStringSerializer.Write( o, d.preloadMaintownSoloFiles );
		ArrayStringSerializer.Write( o, d.preloadSoloFiles );
	}
}}
