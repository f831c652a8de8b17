/*
 * Serializes ConfNameValidate as a presence flag, two CharWidth arrays and an int id. Both arrays
 * go through ArrayConfNameValidate_CharWidthSerializer.
 */
namespace CALTAVIA.Generated
{
	public class ConfNameValidateSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfNameValidate)o);
		}

		public static ConfNameValidate Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfNameValidate d = new ConfNameValidate();
			// fullwidthfields comes before halfwidthfields. Because both use the same helper,
			// reversing the order in just one method would swap the two arrays silently instead of
			// failing.
			d.fullwidthfields =  ArrayConfNameValidate_CharWidthSerializer.Read (o);
			d.halfwidthfields =  ArrayConfNameValidate_CharWidthSerializer.Read (o);
			d.id = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNameValidate d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayConfNameValidate_CharWidthSerializer.Write (o, d.fullwidthfields );
			 ArrayConfNameValidate_CharWidthSerializer.Write (o, d.halfwidthfields );
			o.Write(d.id);		}
	}

}
