/*
 * Converts Metadata.ConfFight.LootViewInfo to and from binary, using one field order that Read and
 * Write must share. The fields mix strings, enums, a bool, ints and an Offset. Strings and the
 * offset go through StringSerializer and OffsetSerializer, while the enums travel as their int
 * values.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_LootViewInfoSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.LootViewInfo)o );
	}

	public static Metadata.ConfFight.LootViewInfo Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.LootViewInfo d = new Metadata.ConfFight.LootViewInfo();
		d.flySfx = StringSerializer.Read( o );
		// Casting an int to an enum does not check that the value is a defined member, so any
		// stored number is accepted.
		d.hitEffect = (GfxEffectType)o.ReadInt32();
		d.hitSfx = StringSerializer.Read( o );
		d.isRage = o.ReadBoolean();
		d.itemId = o.ReadInt32();
		d.itemType = (EGoodsType)o.ReadInt32();
		d.lootModelOffset = OffsetSerializer.Read( o );
		d.maxPileCount = o.ReadInt32();
		d.model = StringSerializer.Read( o );
		d.numPerPile = o.ReadInt32();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.LootViewInfo d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		StringSerializer.Write( o, d.flySfx );
		o.Write( (int)d.hitEffect );
		StringSerializer.Write( o, d.hitSfx );
		o.Write( d.isRage );
		o.Write( d.itemId );
		o.Write( (int)d.itemType );
		OffsetSerializer.Write( o, d.lootModelOffset );
		o.Write( d.maxPileCount );
		StringSerializer.Write( o, d.model );
		o.Write( d.numPerPile );
	}
}}
