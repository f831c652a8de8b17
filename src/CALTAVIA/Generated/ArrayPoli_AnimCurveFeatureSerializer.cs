/*
 * Serializes Anim.Config.AnimCurveFeature arrays as a presence bool, an Int32 count and each
 * element via Poli_AnimCurveFeatureSerializer, for static and IConfigSerializer callers.
 */
namespace CALTAVIA.Generated
{
	public class ArrayPoli_AnimCurveFeatureSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields{
			get { return null; }
		}
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer,(Anim.Config.AnimCurveFeature[]) o);
		}
		public static Anim.Config.AnimCurveFeature[] Read(System.IO.BinaryReader o)
		{
			if(!o.ReadBoolean())
				return null;
			Anim.Config.AnimCurveFeature[] result=null;
			var count=o.ReadInt32();
			result=new Anim.Config.AnimCurveFeature[count];
			for(int i=0;i<count;i++)
			{
				// Each element is read in stream order through the same element serializer that
				// Write uses, so the two must stay paired.
				result[i]=Poli_AnimCurveFeatureSerializer.Read(o);
			}
			return result;
		}
		public static void Write(System.IO.BinaryWriter o, Anim.Config.AnimCurveFeature[] d)
		{
			o.Write(d!=null);
			if(d==null)
				return;
			var count=d.Length;
			o.Write(count);
			for(int i=0;i<count;i++)
			{
				Poli_AnimCurveFeatureSerializer.Write(o,d[i]);
			}
		}
	}
}
