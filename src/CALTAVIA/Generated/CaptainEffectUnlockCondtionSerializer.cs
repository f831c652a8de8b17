/*
 * Serializes CaptainEffectUnlockCondtion as a presence flag plus two Int32 fields, captain_grade
 * then hero_star_level; Read mirrors Write, and the interface members forward to them.
 */
using System;
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;

namespace CALTAVIA.Generated
{
	public class CaptainEffectUnlockCondtionSerializer : IConfigSerializer
	{
		public static CaptainEffectUnlockCondtion Read(BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			var d = new CaptainEffectUnlockCondtion();
			d.captain_grade = o.ReadInt32();
			d.hero_star_level = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, CaptainEffectUnlockCondtion d)
		{
			// A non-null value is always 9 bytes: a 1-byte flag and two 4-byte ints.
			o.Write(d != null);
			if(d == null)
				return;
			o.Write(d.captain_grade);
			o.Write(d.hero_star_level);
		}
		public ConfigFieldInfo[] Fields {
			get {
				return null;
			}
		}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read (reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, System.Object o)
		{
			Write (writer, (CaptainEffectUnlockCondtion)o);
		}
	}
}
