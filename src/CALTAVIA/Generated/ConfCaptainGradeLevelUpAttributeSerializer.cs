/*
 * Reads and writes a ConfCaptainGradeLevelUpAttribute as a presence flag, an Int32 id, an array of
 * CaptainAttribute entries and an array of bonuses. Each array is delegated to its own array
 * serializer on the shared stream, so the order id, levelup_attrs, levelup_bonuses must match in
 * Read and Write.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainGradeLevelUpAttributeSerializer  :  IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfCaptainGradeLevelUpAttribute)o);
		}		public static ConfCaptainGradeLevelUpAttribute Read(BinaryReader o)
		{
			// A null record consumes only its flag byte, so whatever follows in the stream starts
			// right after it.
			if (!o.ReadBoolean()) return null; ConfCaptainGradeLevelUpAttribute a = new ConfCaptainGradeLevelUpAttribute();
			a.id = o.ReadInt32();
			a.levelup_attrs = ArrayConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer.Read(o);
			a.levelup_bonuses = ArrayConfBonusSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainGradeLevelUpAttribute d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfCaptainGradeLevelUpAttribute_CaptainAttributeSerializer.Write(o, d.levelup_attrs);
			ArrayConfBonusSerializer.Write(o, d.levelup_bonuses);
		}
	}
}
