 /*
  * Writes ConfAnimFragment arrays as a presence flag, an Int32 count, then
  * ConfAnimFragmentSerializer.LuaWrite for each element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfAnimFragmentSerializer 
    {
        static public void LuaWrite(BinaryWriter o, ConfAnimFragment[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){ConfAnimFragmentSerializer.LuaWrite(o,d[i]);}
}
    }
}
