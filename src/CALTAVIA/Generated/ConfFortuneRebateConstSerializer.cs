/*
 * Converts a ConfFortuneRebateConst to and from a binary stream: a presence flag, then
 * durative_day as a 32-bit int, the nested rebate_bonus, and rebate_ratio as a 4-byte float. Read
 * takes the fields in the same order Write emits them, and the IConfigSerializer members forward
 * to those static methods.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneRebateConstSerializer : IConfigSerializer {
		
    /// <summary>
    /// Keeps the same field order as Write, but the bonus goes through
    /// ConfBonusSerializer.LuaWrite.
    /// </summary>
    public static void LuaWrite (BinaryWriter o, ConfFortuneRebateConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.durative_day);
        ConfBonusSerializer.LuaWrite(o, d.rebate_bonus);
        o.Write(d.rebate_ratio);
    }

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
         Write(writer, (ConfFortuneRebateConst)o); 
    }

    public static ConfFortuneRebateConst Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFortuneRebateConst d = new ConfFortuneRebateConst();
        d.durative_day = o.ReadInt32();
        d.rebate_bonus = ConfBonusSerializer.Read(o);
        d.rebate_ratio = o.ReadSingle();
        return d;
    }
    public static void Write (BinaryWriter o, ConfFortuneRebateConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.durative_day);
        ConfBonusSerializer.Write(o, d.rebate_bonus);
        o.Write(d.rebate_ratio);
    }
	}
}
