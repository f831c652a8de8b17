/*
 * Writes a FortuneQuestionClass array for Lua as a presence flag, a count, then each element's
 * LuaWrite; null writes only false.
 */
namespace CALTAVIA.Generated
{
	public class ArrayFortuneQuestionClassSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, FortuneQuestionClass[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				FortuneQuestionClassSerializer.LuaWrite(o,d[i]);
			}
		}
	}
}
