/*
 * Reads and writes Metadata.ConfFight.RewardConst as a presence flag and two Int32 item ids. A
 * present record is 9 bytes and a null one is 1.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_RewardConstSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.RewardConst)o );
	}

	public static Metadata.ConfFight.RewardConst Read( BinaryReader o )
	{
		// When the flag is false, reading stops after that byte, leaving the stream at whatever
		// follows.
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.RewardConst d = new Metadata.ConfFight.RewardConst();
		d.awakeStoneItemId = o.ReadInt32();
		d.heroQuinnFragmentItemId = o.ReadInt32();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.RewardConst d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.awakeStoneItemId );
		o.Write( d.heroQuinnFragmentItemId );
	}
}}
