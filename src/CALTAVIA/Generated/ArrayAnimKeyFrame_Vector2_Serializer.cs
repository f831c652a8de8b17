 /*
  * Converts arrays of AnimKeyFrame<Vector2> using the shared layout of a presence flag, an Int32
  * count, and per-element records from AnimKeyFrame_Vector2_Serializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimKeyFrame_Vector2_Serializer : IConfigSerializer 
    {
        public ConfigFieldInfo[] Fields { 
            get { 
                return null; 
            } 
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.Vector2>[])o);
        }

        static public Anim.Config.AnimKeyFrame<Anim.Config.Vector2>[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimKeyFrame<Anim.Config.Vector2>[] d=null;
            // With three keyframes the reader takes a true flag, the Int32 value 3 and three
            // element records, and leaves the stream just past the last record for whatever
            // follows.
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimKeyFrame<Anim.Config.Vector2>[n];
            for(int i=0;i<n;++i){d[i]=AnimKeyFrame_Vector2_Serializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimKeyFrame<Anim.Config.Vector2>[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AnimKeyFrame_Vector2_Serializer.Write(o,d[i]);}
}
    }
}
