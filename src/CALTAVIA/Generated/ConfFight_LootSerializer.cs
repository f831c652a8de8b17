/*
 * Serializes Metadata.ConfFight.Loot as a presence flag, then its fields in a fixed order shared
 * by Read and Write. The nested lootViewInfos list is delegated to
 * ListConfFight_LootViewInfoSerializer at the same slot on both sides. The interface members cast
 * and forward to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated{
public class ConfFight_LootSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (Metadata.ConfFight.Loot)o );
	}

	public static Metadata.ConfFight.Loot Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		Metadata.ConfFight.Loot d = new Metadata.ConfFight.Loot();
		d.defaultPickItemRadius = o.ReadSingle();
		d.defualtCanPickTime = o.ReadSingle();
		d.dropItemScatterRadius = o.ReadSingle();
		d.dropRageDelayTime = o.ReadSingle();
		d.gravity = o.ReadSingle();
		d.initSpeed = o.ReadSingle();
		// The list comes after six floats, so it begins 25 bytes into a present record. Reordering
		// fields on one side only would misread everything that follows.
		d.lootViewInfos = ListConfFight_LootViewInfoSerializer.Read( o );
		d.pickAllItemInterval = o.ReadSingle();
		d.rageFlyHeight = o.ReadSingle();
		d.rageFlyingTime = o.ReadSingle();
		return d;
	}

	public static void Write( BinaryWriter o, Metadata.ConfFight.Loot d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		o.Write( d.defaultPickItemRadius );
		o.Write( d.defualtCanPickTime );
		o.Write( d.dropItemScatterRadius );
		o.Write( d.dropRageDelayTime );
		o.Write( d.gravity );
		o.Write( d.initSpeed );
		ListConfFight_LootViewInfoSerializer.Write( o, d.lootViewInfos );
		o.Write( d.pickAllItemInterval );
		o.Write( d.rageFlyHeight );
		o.Write( d.rageFlyingTime );
	}
}}
