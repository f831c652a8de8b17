/*
 * Reads and writes a ConfAttackAward entry: presence flag, a bonus array, then param as a
 * four-byte Single.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfExploreAttackAward_ConfAttackAwardSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfExploreAttackAward.ConfAttackAward)o);
		}
		
		public static ConfExploreAttackAward.ConfAttackAward Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfExploreAttackAward.ConfAttackAward d = new ConfExploreAttackAward.ConfAttackAward();
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			// Write picks its overload from param's declared type, so this read lines up only
			// while param is a float. A double would be written as eight bytes.
			d.param = o.ReadSingle();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfExploreAttackAward.ConfAttackAward d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.param);
		}
	}
}
