/*
 * Serializes Metadata.MonsterBirthPointTemplate.MonsterWeight arrays as a presence bool, an Int32
 * count and each element via MonsterBirthPointTemplate_MonsterWeightSerializer, for static and
 * IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayMonsterBirthPointTemplate_MonsterWeightSerializer : IConfigSerializer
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
			Write(writer,(Metadata.MonsterBirthPointTemplate.MonsterWeight[]) o);
		}
		public static Metadata.MonsterBirthPointTemplate.MonsterWeight[] Read(System.IO.BinaryReader o)
		{
			// A false flag stands for a null array and ends the read with nothing more consumed.
			if(!o.ReadBoolean())
				return null;
			Metadata.MonsterBirthPointTemplate.MonsterWeight[] result=null;
			var count=o.ReadInt32();
			result=new Metadata.MonsterBirthPointTemplate.MonsterWeight[count];
			for(int i=0;i<count;i++)
			{
				result[i]=MonsterBirthPointTemplate_MonsterWeightSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Metadata.MonsterBirthPointTemplate.MonsterWeight[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				// Elements go out in index order, matching the order Read fills them back in.
				MonsterBirthPointTemplate_MonsterWeightSerializer.Write(o,d[i]);
			}
		}
	}
}
