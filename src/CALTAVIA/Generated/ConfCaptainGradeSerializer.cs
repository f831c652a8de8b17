/*
 * Converts a ConfCaptainGrade record to and from binary. After the presence flag come two strings
 * around an Int32, three Int32 ids, a single bonus and three arrays (attribute packs, upgrade
 * conditions and costs). Each is handed to its matching serializer at the same point in Read and
 * Write. The order follows the field names sorted ordinally, so a new field has to be placed
 * consistently in both methods.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainGradeSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainGrade)o);
		}		public static ConfCaptainGrade Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainGrade a = new ConfCaptainGrade();
			a.attr_title = StringSerializer.Read(o);
			a.base_show_level = o.ReadInt32();
			a.huge_grade_evolve_desc = StringSerializer.Read(o);
			a.id = o.ReadInt32();
			a.levelup_attributes_id = o.ReadInt32();
			a.levelup_exps_id = o.ReadInt32();
			// prestige_bonus is a single nested ConfBonus, not an array, so it is read through
			// ConfBonusSerializer rather than ArrayConfBonusSerializer.
			a.prestige_bonus = ConfBonusSerializer.Read(o);
			a.upgrade_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
			a.upgrade_conditions = ArrayConfCaptainGrade_UpgradeConditionSerializer.Read(o);
			a.upgrade_costs = ArrayConfCostSerializer.Read(o);
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainGrade d)
		{
			o.Write(d != null);
			if (d == null) return;
			StringSerializer.Write(o, d.attr_title);
			o.Write(d.base_show_level);
			StringSerializer.Write(o, d.huge_grade_evolve_desc);
			o.Write(d.id);
			o.Write(d.levelup_attributes_id);
			o.Write(d.levelup_exps_id);
			ConfBonusSerializer.Write(o, d.prestige_bonus);
			ArrayConfCommonAttrSetPackSerializer.Write(o, d.upgrade_attrs);
			ArrayConfCaptainGrade_UpgradeConditionSerializer.Write(o, d.upgrade_conditions);
			ArrayConfCostSerializer.Write(o, d.upgrade_costs);
		}
	}
}
