/*
 * Writes a ConfFortuneSignInHeroModelParam as a presence flag, then three Vector3 values for
 * rotation, position and scale, and finally texture_camera_fov.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneSignInHeroModelParamSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneSignInHeroModelParam d) {
        o.Write(d != null);
        if (d == null)
            return;
        Vector3Serializer.LuaWrite(o, d.demohero_rotation);
        Vector3Serializer.LuaWrite(o, d.rendertotexture_position);
        Vector3Serializer.LuaWrite(o, d.rendertotexture_scale);
        o.Write(d.texture_camera_fov);
    }

    
	}
}
