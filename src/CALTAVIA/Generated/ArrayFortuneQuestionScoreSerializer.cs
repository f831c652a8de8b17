/*
 * Writes a FortuneQuestionScore array for Lua as a presence flag, a count, then each element's
 * LuaWrite; null writes only false.
 */
namespace CALTAVIA.Generated
{
	public class ArrayFortuneQuestionScoreSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, FortuneQuestionScore[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				FortuneQuestionScoreSerializer.LuaWrite(o,d[i]);
			}
		}
	}
}
