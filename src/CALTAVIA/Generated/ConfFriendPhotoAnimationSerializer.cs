/*
 * Writes a ConfFriendPhotoAnimation as a presence flag, then its fields in a fixed order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFriendPhotoAnimationSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFriendPhotoAnimation d) {
        o.Write(d != null);
        if (d == null)
            return;
        StringSerializer.LuaWrite(o, d.actionName);
        o.Write(d.animId);
        o.Write(d.closenessRequired);
        // partner and self are written as their underlying int values.
        o.Write((int)d.partner);
        o.Write(d.reversedAnimId);
        o.Write((int)d.self);
        StringSerializer.LuaWrite(o, d.sprite);
    }

    
	}
}
