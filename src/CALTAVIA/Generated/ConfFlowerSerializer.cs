/*
 * Converts ConfFlower to and from binary as a presence flag followed by its fields, in one fixed
 * order. Bonus, cost and string fields are handed to ConfBonusSerializer, ConfCostSerializer and
 * StringSerializer. LuaWrite follows the same order but calls the LuaWrite variants of those
 * helpers instead.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated{
public class ConfFlowerSerializer : IConfigSerializer
{
    /// <summary>
    /// The flag and ints here are written exactly as in Write. Whether the whole output matches
    /// Write's depends on what the helpers' LuaWrite methods emit.
    /// </summary>
    public static void LuaWrite( BinaryWriter o, ConfFlower d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		ConfBonusSerializer.LuaWrite( o, d.bonus );
		o.Write( d.closeness );
		ConfCostSerializer.LuaWrite( o, d.cost );
		o.Write( d.count );
		StringSerializer.LuaWrite( o, d.icon );
		o.Write( d.id );
		StringSerializer.LuaWrite( o, d.name );
	}

    public ConfigFieldInfo[] Fields { get { return null; } }
	object IConfigSerializer.Read( BinaryReader reader )
	{
		return Read( reader );
	}
	void IConfigSerializer.Write( BinaryWriter writer, object o )
	{
		Write( writer, (ConfFlower)o );
	}

	public static ConfFlower Read( BinaryReader o )
	{
		if ( !o.ReadBoolean() ) return null;
		ConfFlower d = new ConfFlower();
		d.bonus = ConfBonusSerializer.Read( o );
		d.closeness = o.ReadInt32();
		d.cost = ConfCostSerializer.Read( o );
		d.count = o.ReadInt32();
		d.icon = StringSerializer.Read( o );
		d.id = o.ReadInt32();
		d.name = StringSerializer.Read( o );
		return d;
	}

	public static void Write( BinaryWriter o, ConfFlower d )
	{
		o.Write( d != null );
		if ( d == null ) return;
		ConfBonusSerializer.Write( o, d.bonus );
		o.Write( d.closeness );
		ConfCostSerializer.Write( o, d.cost );
		o.Write( d.count );
		StringSerializer.Write( o, d.icon );
		o.Write( d.id );
		StringSerializer.Write( o, d.name );
	}
}}
