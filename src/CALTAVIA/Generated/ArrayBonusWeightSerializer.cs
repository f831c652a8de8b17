 /*
  * Writes BonusWeight arrays as a flag, an Int32 count, and each element's
  * BonusWeightSerializer.LuaWrite output.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBonusWeightSerializer 
    {
        static public void LuaWrite(BinaryWriter o, BonusWeight[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){BonusWeightSerializer.LuaWrite(o,d[i]);}
}
    }
}
