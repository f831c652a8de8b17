 /*
  * Serializes AffixSkill arrays as a presence flag, the element count as an Int32, then one
  * AffixSkillSerializer record per slot.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayAffixSkillSerializer : IConfigSerializer 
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
            Write(writer, (AffixSkill[])o);
        }

        static public AffixSkill[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            AffixSkill[] d=null;
            int n=(int)o.ReadInt32();
            d=new AffixSkill[n];
            // For two elements the stream holds one flag byte, four count bytes, then the two
            // element records back to back with no separators, so each record has to consume
            // exactly its own bytes.
            for(int i=0;i<n;++i){d[i]=AffixSkillSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, AffixSkill[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){AffixSkillSerializer.Write(o,d[i]);}
}
    }
}
