/*
 * Serializes ObjectiveCondition arrays with a presence bool and an Int32 count; LuaWrite and Write
 * share that header and differ only in which ObjectiveConditionSerializer method writes each
 * element.
 */
namespace CALTAVIA.Generated
{
	public class ArrayObjectiveConditionSerializer : IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectiveCondition[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				// Elements here go through the element LuaWrite, so this output is paired with
				// Read only as far as the element LuaWrite and Write agree.
				ObjectiveConditionSerializer.LuaWrite(o,d[i]);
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
			Write(writer,(ObjectiveCondition[]) o);
		}
		public static ObjectiveCondition[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			ObjectiveCondition[] result=null;
			var count=o.ReadInt32();
			result=new ObjectiveCondition[count];
			for(int i=0;i<count;i++)
			{
				result[i]=ObjectiveConditionSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectiveCondition[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				ObjectiveConditionSerializer.Write(o,d[i]);
			}
		}
	}
}
