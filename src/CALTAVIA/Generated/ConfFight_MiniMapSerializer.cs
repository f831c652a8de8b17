/*
 * Reads and writes Metadata.ConfFight.MiniMap in the same order in both directions: a presence
 * flag, a float, an int list via ListInt32Serializer, an int, then a float.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_MiniMapSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.MiniMap)o );
	}

	public static Metadata.ConfFight.MiniMap Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.MiniMap d = new Metadata.ConfFight.MiniMap();
		d.clickEscape = o.ReadSingle();
		d.mainCityStageIDs = ListInt32Serializer.Read( o );
		d.playerCount = o.ReadInt32();
		d.stepSplitDistance = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.MiniMap d )
	{
		// A null record writes one false byte and nothing else, and Read turns that byte back into
		// null.
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.clickEscape );
		ListInt32Serializer.Write( o, d.mainCityStageIDs );
		o.Write( d.playerCount );
		o.Write( d.stepSplitDistance );
	}
}}
