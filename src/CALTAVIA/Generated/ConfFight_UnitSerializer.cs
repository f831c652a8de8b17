/*
 * Serializes Metadata.ConfFight.Unit as a presence flag plus its single float. That is 5 bytes
 * when the record is present and 1 when it is null. The interface members cast and forward to the
 * static pair.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_UnitSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.Unit)o );
	}

	public static Metadata.ConfFight.Unit Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.Unit d = new Metadata.ConfFight.Unit();
		d.refreshStatusTime = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.Unit d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.refreshStatusTime );
	}
}}
