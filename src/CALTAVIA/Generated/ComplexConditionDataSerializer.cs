/*
 * Serializes ComplexConditionData as a presence flag, then the conditions list, the expression
 * string and the resultExpresses list, each through its own serializer in that fixed order.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ComplexConditionDataSerializer:IConfigSerializer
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
			Write(writer, (ComplexConditionData)o);
		}

		public static ComplexConditionData Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ComplexConditionData obj = new ComplexConditionData();
			// All three fields have variable length, so each reader starts where the previous one
			// stopped; reading them in another order would misread the bytes.
			obj.conditions =  ListPoli_ConditionDescriptorSerializer.Read(o);
			obj.expression =  StringSerializer.Read(o);
			obj.resultExpresses =  ListResultExpressSerializer.Read(o);
			return obj;
		}

		public static void Write(BinaryWriter o, ComplexConditionData d)
		{
			o.Write(d != null);
			if (d == null) return;
			ListPoli_ConditionDescriptorSerializer.Write(o, d.conditions);
			StringSerializer.Write(o, d.expression);
			ListResultExpressSerializer.Write(o, d.resultExpresses);
		}
	}
}
