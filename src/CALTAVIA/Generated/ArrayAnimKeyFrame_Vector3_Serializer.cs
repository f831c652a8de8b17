 /*
  * Converts arrays of AnimKeyFrame<Vector3>: a presence flag, then the length as an Int32, then
  * each keyframe through AnimKeyFrame_Vector3_Serializer.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAnimKeyFrame_Vector3_Serializer : IConfigSerializer 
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
            Write(writer, (Anim.Config.AnimKeyFrame<Anim.Config.Vector3>[])o);
        }

        static public Anim.Config.AnimKeyFrame<Anim.Config.Vector3>[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Anim.Config.AnimKeyFrame<Anim.Config.Vector3>[] d=null;
            int n=(int)o.ReadInt32();
            d=new Anim.Config.AnimKeyFrame<Anim.Config.Vector3>[n];
            for(int i=0;i<n;++i){d[i]=AnimKeyFrame_Vector3_Serializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Anim.Config.AnimKeyFrame<Anim.Config.Vector3>[] d)
        {
            // The flag is written before the null check so that Read can return null after one
            // byte without expecting a count.
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AnimKeyFrame_Vector3_Serializer.Write(o,d[i]);}
}
    }
}
