 /*
  * Writes a BarrageItem array as a presence flag, an Int32 count, then
  * BarrageItemSerializer.LuaWrite output for each element.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayBarrageItemSerializer 
    {
        static public void LuaWrite(BinaryWriter o, Anim.Config.BarrageItem[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){BarrageItemSerializer.LuaWrite(o,d[i]);}
}
    }
}
