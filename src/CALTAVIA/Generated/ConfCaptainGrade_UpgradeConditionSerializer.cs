/*
 * Serializes ConfCaptainGrade.UpgradeCondition as a presence flag, the condition type as an Int32,
 * the two Int32 values key and param, and the Int32 array param_set.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainGrade_UpgradeConditionSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainGrade.UpgradeCondition)o);
		}		public static ConfCaptainGrade.UpgradeCondition Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainGrade.UpgradeCondition a = new ConfCaptainGrade.UpgradeCondition();
			// The condition type is an enum nested in ConfCaptainGrade and is stored as its
			// integer; an integer with no matching member still casts without error.
			a.condition_type = (ConfCaptainGrade.UpgradeConditionType)o.ReadInt32();
			a.key = o.ReadInt32();
			a.param = o.ReadInt32();
			a.param_set = ArrayInt32Serializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainGrade.UpgradeCondition d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write((int)d.condition_type);
			o.Write(d.key);
			o.Write(d.param);
			ArrayInt32Serializer.Write(o, d.param_set);
		}
	}
}
