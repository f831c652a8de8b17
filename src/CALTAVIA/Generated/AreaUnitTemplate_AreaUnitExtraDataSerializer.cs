 /*
  * Encodes the nested AreaUnitExtraData record that AreaUnitTemplateSerializer embeds: a presence
  * flag, animID as a 32-bit int, animLabel and luaName as strings, then velocity through
  * FFVector3Serializer. The interface members forward to the static pair, so a caller holding only
  * an IConfigSerializer gets the same bytes.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class AreaUnitTemplate_AreaUnitExtraDataSerializer : IConfigSerializer 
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
            Write(writer, (Metadata.AreaUnitTemplate.AreaUnitExtraData)o);
        }

        static public Metadata.AreaUnitTemplate.AreaUnitExtraData Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Metadata.AreaUnitTemplate.AreaUnitExtraData d=new Metadata.AreaUnitTemplate.AreaUnitExtraData();
            // Fields are read in the same order Write emits them, so a new field has to go at the
            // same position in both methods.
            d.animID=(int)o.ReadInt32();d.animLabel=
            (string)StringSerializer.Read(o);d.luaName=
            (string)StringSerializer.Read(o);d.velocity=
            FFVector3Serializer.Read(o);return d;
}
        static public void Write(BinaryWriter o, Metadata.AreaUnitTemplate.AreaUnitExtraData d)
        {
            o.Write(d!=null);
            if(d==null)return;
            o.Write((int)d.animID);
            StringSerializer.Write(o,d.animLabel); 
            StringSerializer.Write(o,d.luaName); 
            FFVector3Serializer.Write(o,d.velocity); 
}
    }
}
