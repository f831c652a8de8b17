/*
 * Converts a ConfFriendDungeonBonus to and from binary: a presence flag, the 32-bit id, then the
 * steps array, whose element format comes from ArrayConfFriendDungeonBonus_StepSerializer.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFriendDungeonBonusSerializer : IConfigSerializer {
		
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
         Write(writer, (ConfFriendDungeonBonus)o); 
    }
    /// <summary>
    /// A false flag means a null record; otherwise only the id and steps are read, in Write's
    /// order.
    /// </summary>
    public static ConfFriendDungeonBonus Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFriendDungeonBonus d = new ConfFriendDungeonBonus();
        d.id = o.ReadInt32();
        d.steps = ArrayConfFriendDungeonBonus_StepSerializer.Read(o);
        return d;
    }
    public static void Write (BinaryWriter o, ConfFriendDungeonBonus d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.id);
        ArrayConfFriendDungeonBonus_StepSerializer.Write(o, d.steps);
    }
	}
}
