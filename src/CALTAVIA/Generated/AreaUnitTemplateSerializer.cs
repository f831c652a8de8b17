 /*
  * Converts a Metadata.AreaUnitTemplate to bytes and back. The bytes are a presence flag, then
  * effectType as a 32-bit int, extraData through its own serializer, id and shapeType as ints, and
  * text through StringSerializer. Read must take fields in exactly the order Write emits them, so
  * reordering either method shifts every later field.
  */
 using System.IO;

namespace CALTAVIA.Generated
{
    public class AreaUnitTemplateSerializer : IConfigSerializer 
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
            Write(writer, (Metadata.AreaUnitTemplate)o);
        }

        static public Metadata.AreaUnitTemplate Read(BinaryReader o)
        {
            if(!o.ReadBoolean())return null;
            Metadata.AreaUnitTemplate d=new Metadata.AreaUnitTemplate();
            // extraData carries its own flag byte, so a null extraData costs one byte and reads
            // back as null while the outer record still exists.
            d.effectType=(Metadata.AreaUnitTemplate.AreaEffectType)o.ReadInt32();d.extraData=
            AreaUnitTemplate_AreaUnitExtraDataSerializer.Read(o);d.id=
            (int)o.ReadInt32();d.shapeType=(Metadata.AreaShapeType)o.ReadInt32();d.text=
            (string)StringSerializer.Read(o);return d;
}
        static public void Write(BinaryWriter o, Metadata.AreaUnitTemplate d)
        {
            o.Write(d!=null);
            if(d==null)return;
            o.Write((int)d.effectType);
            AreaUnitTemplate_AreaUnitExtraDataSerializer.Write(o,d.extraData); 
            o.Write((int)d.id);
            o.Write((int)d.shapeType);
            StringSerializer.Write(o,d.text); 
}
    }
}
