 /*
  * Serializes arrays of ConfAchievementText.AchievementDescription. Write emits a presence flag,
  * an Int32 length and each element through ConfAchievementText_AchievementDescriptionSerializer,
  * and Read mirrors that order to rebuild the array.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class ArrayConfAchievementText_AchievementDescriptionSerializer : IConfigSerializer 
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
            Write(writer, (Metadata.ConfAchievementText.AchievementDescription[])o);
        }

        static public Metadata.ConfAchievementText.AchievementDescription[] Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Metadata.ConfAchievementText.AchievementDescription[] d=null;
            int n=(int)o.ReadInt32();
            d=new Metadata.ConfAchievementText.AchievementDescription[n];
            // Every slot is assigned from the element serializer, so whatever that serializer
            // returns for a record, null included, is what ends up in the array.
            for(int i=0;i<n;++i){d[i]=ConfAchievementText_AchievementDescriptionSerializer.Read(o);}
return d;
}
        static public void Write(BinaryWriter o, Metadata.ConfAchievementText.AchievementDescription[] d)
        {
            o.Write(d!=null);
            if(d==null)return;
            int n=d.Length;
            o.Write(n);
            for(int i=0;i<n;++i){ConfAchievementText_AchievementDescriptionSerializer.Write(o,d[i]);}
}
    }
}
