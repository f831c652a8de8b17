/*
 * Serializes ConfCaptainRebornCost as a presence flag, an array of costs and an Int32 grade. The
 * array comes before the scalar, so grade can be read only once the whole cost array has been
 * consumed.
 */
using System.IO;
using CALTAVIA.Generated;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfCaptainRebornCostSerializer  :  IConfigSerializer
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
			Write(writer, (ConfCaptainRebornCost)o);
		}		public static ConfCaptainRebornCost Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null; ConfCaptainRebornCost a = new ConfCaptainRebornCost();
			a.costs = ArrayConfCostSerializer.Read(o);
			a.grade = o.ReadInt32();
			return a;
		}		public static void Write(BinaryWriter o, ConfCaptainRebornCost d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfCostSerializer.Write(o, d.costs);
			o.Write(d.grade);
		}
	}
}
