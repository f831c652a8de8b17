/*
 * Reads and writes a Metadata.ConfFight.Hint record as a presence flag followed by its fields, in
 * one fixed order shared by Read and Write. The interface methods cast and forward to these static
 * versions.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_HintSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.Hint)o );
	}

	public static Metadata.ConfFight.Hint Read( BinaryReader o )
	{
		// A zero flag byte yields null and nothing further is consumed.
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.Hint d = new Metadata.ConfFight.Hint();
		d.moggleFarestDistance = o.ReadSingle();
		d.moggleIdleTime = o.ReadSingle();
		d.moggleMustMoveDistance = o.ReadSingle();
		// moggleNPCID is the only int here and the other seven fields are floats. Each takes 4
		// bytes, so a present record is 1 + 8 × 4 = 33 bytes.
		d.moggleNPCID = o.ReadInt32();
		d.moggleNearesetDistance = o.ReadSingle();
		d.moggleTalkInterval = o.ReadSingle();
		d.progressShowTime = o.ReadSingle();
		d.showDirectionDistance = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.Hint d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.moggleFarestDistance );
		o.Write( d.moggleIdleTime );
		o.Write( d.moggleMustMoveDistance );
		o.Write( d.moggleNPCID );
		o.Write( d.moggleNearesetDistance );
		o.Write( d.moggleTalkInterval );
		o.Write( d.progressShowTime );
		o.Write( d.showDirectionDistance );
	}
}}
