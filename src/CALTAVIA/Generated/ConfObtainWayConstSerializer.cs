/*
 * Serializes ConfObtainWayConst, whose single close_cmds array is encoded by ArrayCmdIDSerializer,
 * behind a one-byte presence flag that Read checks first.
 */
namespace CALTAVIA.Generated
{
	public class ConfObtainWayConstSerializer : IConfigSerializer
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
			Write(writer,(ConfObtainWayConst)o);
		}

		public static ConfObtainWayConst Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfObtainWayConst d = new ConfObtainWayConst();
			// After a true flag, every remaining byte of this record belongs to the array helper.
			d.close_cmds =  ArrayCmdIDSerializer.Read (o);			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfObtainWayConst d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ArrayCmdIDSerializer.Write (o, d.close_cmds );		}
	}

}
