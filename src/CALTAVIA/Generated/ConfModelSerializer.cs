/*
 * Converts a ConfModel record to and from a binary stream. Write emits a presence flag and then
 * fourteen fields in a fixed order, and Read consumes them in that same order, so the two methods
 * must always change together. The untyped IConfigSerializer members forward to this static pair.
 * Strings are handed to StringSerializer and vectors to FFVector3Serializer.
 */
namespace CALTAVIA.Generated
{
	public class ConfModelSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o)
		{
			Write(writer,(ConfModel)o);
		}

		public static ConfModel Read(System.IO.BinaryReader o)
		{
            // A false flag means Write was given null, so no field bytes follow and null is
            // returned.
            if (!o.ReadBoolean())
				return null;
            ConfModel d = new ConfModel();
			d.attach =  StringSerializer.Read (o);
			d.bundle_high_poly =  StringSerializer.Read (o);
			d.bundle_low_poly =  StringSerializer.Read (o);
			d.foot_gfx_size = o.ReadSingle();
			d.icon_fight =  StringSerializer.Read (o);
			d.icon_path =  StringSerializer.Read (o);
			d.id = o.ReadInt32();
			d.materialID = o.ReadInt32();
			d.morpherPath =  StringSerializer.Read (o);
			d.offset =  FFVector3Serializer.Read (o);
			d.rotate =  FFVector3Serializer.Read (o);
			d.scale = o.ReadSingle();
			d.scale_in_ui = o.ReadSingle();
			// The enum is stored as its Int32 value, and any integer casts back to it without a
			// range check.
			d.type = (ModelType)o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfModel d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 StringSerializer.Write (o, d.attach );
			 StringSerializer.Write (o, d.bundle_high_poly );
			 StringSerializer.Write (o, d.bundle_low_poly );
			o.Write(d.foot_gfx_size);
			 StringSerializer.Write (o, d.icon_fight );
			 StringSerializer.Write (o, d.icon_path );
			o.Write(d.id);
			o.Write(d.materialID);
			 StringSerializer.Write (o, d.morpherPath );
			 FFVector3Serializer.Write (o, d.offset );
			 FFVector3Serializer.Write (o, d.rotate );
			o.Write(d.scale);
			o.Write(d.scale_in_ui);
			o.Write((int)d.type);		}
	}

}
