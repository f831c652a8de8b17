/*
 * Serializes a ResumeMovieParam, which carries no fields, so its whole encoding is the presence
 * byte.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ResumeMovieParamSerializer : IConfigSerializer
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
			Write(writer, (ResumeMovieParam)o);
		}

		public static ResumeMovieParam Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;

			// A true flag yields a freshly constructed instance with no data read, so exactly one
			// byte is consumed either way.
			ResumeMovieParam d = new ResumeMovieParam();


			return d;
		}

		public static void Write(BinaryWriter o, ResumeMovieParam d)
		{
			o.Write(d != null);
			if (d == null) return;

		}
	}
}
