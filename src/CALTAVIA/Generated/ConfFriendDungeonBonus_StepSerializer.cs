/*
 * Converts one ConfFriendDungeonBonus.Step to and from binary as a presence flag, a 4-byte float
 * bonus and a 32-bit int value.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFriendDungeonBonus_StepSerializer : IConfigSerializer {
		
    public ConfigFieldInfo[] Fields { 
        get { 
return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
         return Read(reader); 
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
         Write(writer, (ConfFriendDungeonBonus.Step)o); 
    }
    public static ConfFriendDungeonBonus.Step Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFriendDungeonBonus.Step d = new ConfFriendDungeonBonus.Step();
        // The float comes before the int; swapping the order in only one method would reinterpret
        // the float's four bytes as the int.
        d.bonus = o.ReadSingle();
        d.value = o.ReadInt32();
        return d;
    }
    public static void Write (BinaryWriter o, ConfFriendDungeonBonus.Step d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.bonus);
        o.Write(d.value);
    }
	}
}
