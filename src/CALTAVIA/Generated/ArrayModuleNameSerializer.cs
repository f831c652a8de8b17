/*
 * Stores ModuleName enum arrays as a presence bool, an Int32 count and one Int32 per value;
 * LuaWrite and Write emit the same bytes, and Read casts each int back.
 */
namespace CALTAVIA.Generated
{
	public class ArrayModuleNameSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ModuleName[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				o.Write((int)d[i]);
			}
		}
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer,(ModuleName[]) o);
		}
		public static ModuleName[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			ModuleName[] result=null;
			var count=o.ReadInt32();
			result=new ModuleName[count];
			for(int i=0;i<count;i++)
			{
				// No range check is made, so a stored 3 becomes (ModuleName)3 whether or not a
				// member has that value.
				result[i]=(ModuleName)o.ReadInt32();
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ModuleName[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				o.Write((int)d[i]);
			}
		}
	}
}
