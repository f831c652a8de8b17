/*
 * Serializes a ResultExpress as a presence byte, two bools, three ints and the op enum, in one
 * fixed order shared by Read and Write.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ResultExpressSerializer : IConfigSerializer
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
			Write(writer, (ResultExpress)o);
		}

		public static ResultExpress Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			ResultExpress d = new ResultExpress();

			d.ConditionOrResult_lhs = o.ReadBoolean(); // bool
			d.ConditionOrResult_rhs = o.ReadBoolean(); // bool
			d.id = o.ReadInt32(); // int
			d.lhs = o.ReadInt32(); // int
			// op travels as a 4-byte int and is cast back without a check. An int with no matching
			// EventResultOp member still yields a value rather than an error.
			d.op = (EventResultOp)o.ReadInt32(); // EventResultOp
			d.rhs = o.ReadInt32(); // int

			return d;
		}

		public static void Write(BinaryWriter o, ResultExpress d)
		{
			o.Write(d != null);
			if (d == null) return;

			o.Write(d.ConditionOrResult_lhs); // bool
			o.Write(d.ConditionOrResult_rhs); // bool
			o.Write(d.id); // int
			o.Write(d.lhs); // int
			o.Write((int)d.op); // EventResultOp
			o.Write(d.rhs); // int
		}
	}
}
