/*
 * Encodes ConditionHostPlayerDeadDescriptor as a presence flag, the completeWhenError and
 * expectResult booleans and the id integer: 7 bytes for a non-null value and 1 byte for null.
 */
using System.IO;
using Metadata;

namespace CALTAVIA.Generated
{
	public class ConditionHostPlayerDeadDescriptorSerializer:IConfigSerializer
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
			Write(writer, (ConditionHostPlayerDeadDescriptor)o);
		}

		public static ConditionHostPlayerDeadDescriptor Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConditionHostPlayerDeadDescriptor obj = new ConditionHostPlayerDeadDescriptor();
			// Each ReadBoolean takes one byte and treats any non-zero byte as true, which matches
			// the single byte Write emits.
			obj.completeWhenError =  o.ReadBoolean();
			obj.expectResult =  o.ReadBoolean();
			obj.id =  o.ReadInt32();
			return obj;
		}

		public static void Write(BinaryWriter o, ConditionHostPlayerDeadDescriptor d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.completeWhenError);
			o.Write(d.expectResult);
			o.Write(d.id);
		}
	}
}
