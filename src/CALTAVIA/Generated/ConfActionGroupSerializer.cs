/*
 * Round-trips an action group as a presence flag followed by ten animation-state names. They cover
 * birth, damage, death, dizziness, flight, getting up, moving, standing and the town move and
 * stand variants.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfActionGroupSerializer : IConfigSerializer
{

	public ConfigFieldInfo[] Fields {
		get {
			return null;
		}
	}

	object IConfigSerializer.Read (BinaryReader reader)
	{
	    return Read (reader);
	}

	void IConfigSerializer.Write (BinaryWriter writer, object o)
	{
	   Write(writer, (ConfActionGroup)o);
	}

	public static ConfActionGroup Read(System.IO.BinaryReader o)
	{
		if(!o.ReadBoolean())
			return null;
			ConfActionGroup a = new ConfActionGroup();
			// All ten fields are strings read one after another with no names or tags in the
			// stream, so only their position tells them apart. Reordering here without matching
			// Write silently swaps actions.
			a.born_action = StringSerializer.Read(o);
			a.damaged_action = StringSerializer.Read(o);
			a.dead_action = StringSerializer.Read(o);
			a.dizzy_action = StringSerializer.Read(o);
			a.fly_action = StringSerializer.Read(o);
			a.getup_action = StringSerializer.Read(o);
			a.move_action = StringSerializer.Read(o);
			a.stand_action = StringSerializer.Read(o);
			a.town_move_action = StringSerializer.Read(o);
			a.town_stand_action = StringSerializer.Read(o);
			return a;
	}

	public static void Write(System.IO.BinaryWriter o, ConfActionGroup d)
	{
		// The flag goes first so Read can return null without consuming any string.
		o.Write(d != null);
		if (d == null)
			return;
		StringSerializer.Write(o, d.born_action);
		StringSerializer.Write(o, d.damaged_action);
		StringSerializer.Write(o, d.dead_action);
		StringSerializer.Write(o, d.dizzy_action);
		StringSerializer.Write(o, d.fly_action);
		StringSerializer.Write(o, d.getup_action);
		StringSerializer.Write(o, d.move_action);
		StringSerializer.Write(o, d.stand_action);
		StringSerializer.Write(o, d.town_move_action);
		StringSerializer.Write(o, d.town_stand_action);
	}
}
}
