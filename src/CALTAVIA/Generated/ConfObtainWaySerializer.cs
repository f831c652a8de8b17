/*
 * Serializes ConfObtainWay records in two forms. Write and Read are a matched pair over a presence
 * flag, an ActivityType enum, two strings, an int id, an int array, a title string and a WayType
 * enum. LuaWrite emits the same fields in the same order but sends the strings and the array
 * through the helpers' LuaWrite methods.
 */
namespace CALTAVIA.Generated
{
	public class ConfObtainWaySerializer : IConfigSerializer
	{
		        /// <summary>
		        /// Primitive fields and both enums are written exactly as in Write. Only the string
		        /// and array encodings can differ, depending on what the LuaWrite helpers emit.
		        /// </summary>
		        public static void LuaWrite(System.IO.BinaryWriter o,ConfObtainWay d)
                {
                    o.Write(d!=null);
                    if(d==null)
                        return;
                    o.Write((int)d.activityType);
                     StringSerializer.LuaWrite (o, d.desc );
                     StringSerializer.LuaWrite (o, d.icon_path );
                    o.Write(d.id);
                     ArrayInt32Serializer.LuaWrite (o, d.parameters );
                     StringSerializer.LuaWrite (o, d.title );
                    o.Write((int)d.type);                }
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
			Write(writer,(ConfObtainWay)o);
		}

		public static ConfObtainWay Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfObtainWay d = new ConfObtainWay();
			d.activityType = (ActivityType)o.ReadInt32();
			d.desc =  StringSerializer.Read (o);
			d.icon_path =  StringSerializer.Read (o);
			d.id = o.ReadInt32();
			d.parameters =  ArrayInt32Serializer.Read (o);
			d.title =  StringSerializer.Read (o);
			d.type = (ConfObtainWay.WayType)o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfObtainWay d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write((int)d.activityType);
			 StringSerializer.Write (o, d.desc );
			 StringSerializer.Write (o, d.icon_path );
			o.Write(d.id);
			 ArrayInt32Serializer.Write (o, d.parameters );
			 StringSerializer.Write (o, d.title );
			o.Write((int)d.type);		}
	}

}
