/*
 * Serializes ConfCaptainGradeLevelUpExp as a presence flag, an Int32 id and an Int32 array of
 * level-up experience values, read back in the same order.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainGradeLevelUpExpSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainGradeLevelUpExp)o);
		}		public static ConfCaptainGradeLevelUpExp Read(BinaryReader o)
		{
			// Any change to the field order must be made in both Read and Write, since the stream
			// holds no field names.
			if (!o.ReadBoolean()) return null; ConfCaptainGradeLevelUpExp a = new ConfCaptainGradeLevelUpExp();
			a.id = o.ReadInt32();
			a.levelup_exps = ArrayInt32Serializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainGradeLevelUpExp d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayInt32Serializer.Write(o, d.levelup_exps);
		}
	}
}
