/*
 * Serializes ConfOpenServerConst, a record of ten fields: two floats, five strings, two ints and a
 * float array. Write and Read form the matched pair used through IConfigSerializer, and Read must
 * take the fields in exactly Write's order. LuaWrite produces a parallel stream with the same
 * presence flag and field order. It can differ only in how the strings and the float array are
 * encoded.
 */
namespace CALTAVIA.Generated
{
	public class ConfOpenServerConstSerializer : IConfigSerializer
	{
		        /// <summary>
		        /// Floats and ints go straight to the BinaryWriter as in Write, while
		        /// StringSerializer.LuaWrite and ArraySingleSerializer.LuaWrite decide the encoding
		        /// of the other six fields.
		        /// </summary>
		        public static void LuaWrite(System.IO.BinaryWriter o,ConfOpenServerConst d)
                {
                    o.Write(d!=null);
                    if(d==null)
                        return;
                    o.Write(d.animTime);
                     StringSerializer.LuaWrite (o, d.boxAvailableSprite );
                     StringSerializer.LuaWrite (o, d.boxNormalSprite );
                     StringSerializer.LuaWrite (o, d.boxTakenSprite );
                    o.Write(d.distance_per_scroll);
                     StringSerializer.LuaWrite (o, d.gainAwardSprite );
                     StringSerializer.LuaWrite (o, d.goToTargetSprite );
                    o.Write(d.openserverId);
                     ArraySingleSerializer.LuaWrite (o, d.sliderScales );
                    o.Write(d.visible_box_count);                }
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
			Write(writer,(ConfOpenServerConst)o);
		}

		public static ConfOpenServerConst Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfOpenServerConst d = new ConfOpenServerConst();
			d.animTime = o.ReadSingle();
			d.boxAvailableSprite =  StringSerializer.Read (o);
			d.boxNormalSprite =  StringSerializer.Read (o);
			d.boxTakenSprite =  StringSerializer.Read (o);
			d.distance_per_scroll = o.ReadSingle();
			d.gainAwardSprite =  StringSerializer.Read (o);
			d.goToTargetSprite =  StringSerializer.Read (o);
			d.openserverId = o.ReadInt32();
			// sliderScales comes before visible_box_count, so the int is located only after
			// ArraySingleSerializer has consumed the whole array.
			d.sliderScales =  ArraySingleSerializer.Read (o);
			d.visible_box_count = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfOpenServerConst d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			o.Write(d.animTime);
			 StringSerializer.Write (o, d.boxAvailableSprite );
			 StringSerializer.Write (o, d.boxNormalSprite );
			 StringSerializer.Write (o, d.boxTakenSprite );
			o.Write(d.distance_per_scroll);
			 StringSerializer.Write (o, d.gainAwardSprite );
			 StringSerializer.Write (o, d.goToTargetSprite );
			o.Write(d.openserverId);
			 ArraySingleSerializer.Write (o, d.sliderScales );
			o.Write(d.visible_box_count);		}
	}

}
