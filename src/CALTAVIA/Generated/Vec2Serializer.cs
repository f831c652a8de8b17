/*
 * Writes a Vec2 as a presence flag followed by x and y, skipping both when the value is null.
 */
using System.IO;
using CALTAVIA;
using CALTAVIA.Generated;
using Metadata;
using Anim;
using Anim.Config;

namespace CALTAVIA.Generated {
	public class Vec2Serializer {
		public static void LuaWrite (BinaryWriter o, Vec2 d) {
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.x);
			o.Write (d.y);
		}
	}
}
