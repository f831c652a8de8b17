/*
 * Serializes ConfNPCPreloadItem as a presence flag, two integer lists for anims and buffs, a
 * string list for gfxActions and a trailing int id, with Read following Write's order.
 */
namespace CALTAVIA.Generated
{
	public class ConfNPCPreloadItemSerializer : IConfigSerializer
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
			Write(writer,(ConfNPCPreloadItem)o);
		}

		public static ConfNPCPreloadItem Read(System.IO.BinaryReader o)
		{
            if (!o.ReadBoolean())
				return null;
            ConfNPCPreloadItem d = new ConfNPCPreloadItem();
			// anims and buffs use the same list helper, so swapping them in only one method would
			// still read without error but would exchange the two lists.
			d.anims =  ListInt32Serializer.Read (o);
			d.buffs =  ListInt32Serializer.Read (o);
			d.gfxActions =  ListStringSerializer.Read (o);
			d.id = o.ReadInt32();			return d;
		}

		public static void Write(System.IO.BinaryWriter o,ConfNPCPreloadItem d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			 ListInt32Serializer.Write (o, d.anims );
			 ListInt32Serializer.Write (o, d.buffs );
			 ListStringSerializer.Write (o, d.gfxActions );
			o.Write(d.id);		}
	}

}
