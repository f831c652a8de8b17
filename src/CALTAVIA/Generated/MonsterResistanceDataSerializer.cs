/*
 * Serializes a MonsterResistanceData as a presence flag, then nine bools and five floats. These
 * are the beat back pair, eight can_be and ouch flags, and four resist damage rates, restored in
 * the same order.
 */
using UnityEngine;
using System.IO;
using CALTAVIA.Generated;
namespace CALTAVIA.Generated
{
	public class MonsterResistanceDataSerializer : IConfigSerializer
	{
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read( reader );
		}

		void IConfigSerializer.Write( BinaryWriter writer, object o )
		{
			Write( writer, ( Metadata.MonsterResistanceData )o );
		}

		public static Metadata.MonsterResistanceData Read( BinaryReader o )
		{
			if ( !o.ReadBoolean() ) return null;
			var d = new Metadata.MonsterResistanceData();
			d.beat_back_damping = o.ReadBoolean();
			d.beat_back_factor = o.ReadSingle();
			// The seven can_be flags run one after another, and with no field markers, swapping
			// two of them would silently exchange their values.
			d.can_be_attract = o.ReadBoolean();
			d.can_be_dizzy = o.ReadBoolean();
			d.can_be_fear = o.ReadBoolean();
			d.can_be_fly = o.ReadBoolean();
			d.can_be_freeze = o.ReadBoolean();
			d.can_be_push = o.ReadBoolean();
			d.can_be_taunt = o.ReadBoolean();
			d.ouch_when_move = o.ReadBoolean();
			// The four resist rates are read as raw floats with no range check, in the order
			// demon, fire, ice, nature.
			d.resist_demon_damage_rate = o.ReadSingle();
			d.resist_fire_damage_rate = o.ReadSingle();
			d.resist_ice_damage_rate = o.ReadSingle();
			d.resist_nature_damage_rate = o.ReadSingle();
			return d;
		}

		public static void Write( BinaryWriter o, Metadata.MonsterResistanceData d )
		{
			// A non-null record is 30 bytes: a 1-byte flag, nine 1-byte bools and five 4-byte
			// floats (1 + 9 + 20).
			o.Write( d != null );
			if ( d == null ) return;
			o.Write( d.beat_back_damping );
			o.Write( d.beat_back_factor );
			o.Write( d.can_be_attract );
			o.Write( d.can_be_dizzy );
			o.Write( d.can_be_fear );
			o.Write( d.can_be_fly );
			o.Write( d.can_be_freeze );
			o.Write( d.can_be_push );
			o.Write( d.can_be_taunt );
			o.Write( d.ouch_when_move );
			o.Write( d.resist_demon_damage_rate );
			o.Write( d.resist_fire_damage_rate );
			o.Write( d.resist_ice_damage_rate );
			o.Write( d.resist_nature_damage_rate );
		}
	} 


}
