/*
 * Writes and reads Int32 arrays as a presence bool, an Int32 count and the raw values; LuaWrite
 * produces the same bytes as Write.
 */
namespace CALTAVIA.Generated
{
	public class ArrayInt32Serializer : IConfigSerializer
	{
		/// <summary>
		/// For {7, -1} this writes a one-byte true, count 2 and two four-byte values, 13 bytes in
		/// all, with BinaryWriter's little-endian ints.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, System.Int32[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				o.Write(d[i]);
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
			Write(writer,(System.Int32[]) o);
		}
		public static System.Int32[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			System.Int32[] result=null;
			var count=o.ReadInt32();
			result=new System.Int32[count];
			for(int i=0;i<count;i++)
			{
				result[i]=o.ReadInt32();
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, System.Int32[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				o.Write(d[i]);
			}
		}
	}
}
