/*
 * Writes a FortuneQuestionAnswer array for Lua as a presence flag, a count, then each element's
 * LuaWrite; null writes only false.
 */
namespace CALTAVIA.Generated
{
	public class ArrayFortuneQuestionAnswerSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, FortuneQuestionAnswer[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				FortuneQuestionAnswerSerializer.LuaWrite(o,d[i]);
			}
		}
	}
}
