 /*
  * Stores CmdID enum arrays inline, with each element cast to a 32-bit int after the flag and the
  * count.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayCmdIDSerializer : IConfigSerializer 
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
            Write(writer, (CmdID[])o);
        }

        static public CmdID[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            CmdID[] d=null;
            int n=(int)o.ReadInt32();
            d=new CmdID[n];
            // The cast back to CmdID does not check the value, so an int that matches no named
            // member still comes back as a CmdID.
            for(int i=0;i<n;++i){d[i]=(CmdID)o.ReadInt32();}
return d;
}
        static public void Write(BinaryWriter o, CmdID[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){o.Write((int)d[i]);}
}
    }
}
