/*
 * Handles CloseMovieParam, which has no serialized fields, so only the presence flag goes to the
 * stream.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class CloseMovieParamSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields
		{
			get
			{
				return null;
			}
		}

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (CloseMovieParam)o);
		}

		public static CloseMovieParam Read(BinaryReader o)
		{
			// A true flag yields a fresh default instance, so state set on the object before
			// writing is not carried through the stream.
			if (!o.ReadBoolean()) return null;
			CloseMovieParam obj = new CloseMovieParam();
			return obj;
		}

		public static void Write(BinaryWriter o, CloseMovieParam d)
		{
			o.Write(d != null);
			if (d == null) return;
		}
	}
}
