/*
 * Serializes Metadata.MonsterGroupBirthPointTemplate.MonsterCount arrays as a presence bool, an
 * Int32 count and each element via MonsterGroupBirthPointTemplate_MonsterCountSerializer, for
 * static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayMonsterGroupBirthPointTemplate_MonsterCountSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer,(Metadata.MonsterGroupBirthPointTemplate.MonsterCount[]) o);
		}
		public static Metadata.MonsterGroupBirthPointTemplate.MonsterCount[] Read(System.IO.BinaryReader o)
		{
			// A false flag stands for a null array and ends the read with nothing more consumed.
			if(!o.ReadBoolean())
				return null;
			Metadata.MonsterGroupBirthPointTemplate.MonsterCount[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.MonsterGroupBirthPointTemplate.MonsterCount[count];
			for(int i=0;i<count;i++)
			{
				result[i]=MonsterGroupBirthPointTemplate_MonsterCountSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.MonsterGroupBirthPointTemplate.MonsterCount[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				// Elements go out in index order, matching the order Read fills them back in.
				MonsterGroupBirthPointTemplate_MonsterCountSerializer.Write(o,d[i]);
			}
		}
	}
}
