/*
 * Converts the ConfFriendConst settings record to and from binary. After a leading presence flag,
 * every value is written in one fixed order: 32-bit ints through the writer, strings through
 * StringSerializer, and the giftContent bonus through ConfBonusSerializer. Read walks the same
 * order to rebuild the object. The IConfigSerializer members forward to the static methods, so the
 * record can also be handled as an untyped object.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFriendConstSerializer : IConfigSerializer {
		
    /// <summary>
    /// Keeps Write's field order but sends strings and the bonus through the LuaWrite helpers, so
    /// the two outputs match only as far as those helpers' encodings do.
    /// </summary>
    public static void LuaWrite (BinaryWriter o, ConfFriendConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.black_list_max_count);
        StringSerializer.LuaWrite(o, d.friendButtonSpriteNameBlueDisable);
        StringSerializer.LuaWrite(o, d.friendButtonSpriteNameBlueEnable);
        StringSerializer.LuaWrite(o, d.friendButtonSpriteNameYellowDisable);
        StringSerializer.LuaWrite(o, d.friendButtonSpriteNameYellowEnable);
        o.Write(d.friendListGetButtonClickIntervalSeconds);
        o.Write(d.friendLogoutTimeMaxShowDays);
        o.Write(d.friendMaxCount);
        o.Write(d.friendPhotoFakeWaitDueTime);
        StringSerializer.LuaWrite(o, d.friendPhotoLockSprite);
        o.Write(d.friendPhotoWaitDueTime);
        o.Write(d.friendRecommendRefreshClickIntervalSeconds);
        o.Write(d.friendSearchButtonClickIntervalSeconds);
        o.Write(d.friend_fight_dungeon_id);
        o.Write(d.friend_fight_peak_dungeon_id);
        o.Write(d.getFriendAskMaxCount);
        o.Write(d.getGiftMaxCountPreDay);
        ConfBonusSerializer.LuaWrite(o, d.giftContent);
        o.Write(d.multidungeon_closeness_growth);
        o.Write(d.recommendFriendCountPreRequestTime);
        o.Write(d.recommendFriendRefreshenRatioMultiply100);
        o.Write(d.recommendFriendRefreshenTimeInterval);
        o.Write(d.recommendFriendShowCountPrePage);
        StringSerializer.LuaWrite(o, d.refreshenTimePreDay);
        o.Write(d.sendFriendAskMaxCount);
        o.Write(d.sendGiftMaxCountPreDay);
    }

    /// <summary>
    /// Gives no field metadata: the getter returns null, not an empty array.
    /// </summary>
    public ConfigFieldInfo[] Fields { 
        get { 
return null;
        }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
         return Read(reader); 
    }

    /// <summary>
    /// The cast throws InvalidCastException for any other type, while a null o writes only the
    /// false flag.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
         Write(writer, (ConfFriendConst)o); 
    }

    /// <summary>
    /// When the flag is false, nothing past it is read and the method returns null. Otherwise each
    /// assignment below must stay in step with the matching line in Write. Inserting, removing or
    /// swapping one shifts every later read, so later ints would be taken from bytes that belong to
    /// strings.
    /// </summary>
    public static ConfFriendConst Read (BinaryReader o) {
        if (!o.ReadBoolean())
            return null;
        ConfFriendConst d = new ConfFriendConst();
        d.black_list_max_count = o.ReadInt32();
        d.friendButtonSpriteNameBlueDisable = StringSerializer.Read(o);
        d.friendButtonSpriteNameBlueEnable = StringSerializer.Read(o);
        d.friendButtonSpriteNameYellowDisable = StringSerializer.Read(o);
        d.friendButtonSpriteNameYellowEnable = StringSerializer.Read(o);
        d.friendListGetButtonClickIntervalSeconds = o.ReadInt32();
        d.friendLogoutTimeMaxShowDays = o.ReadInt32();
        d.friendMaxCount = o.ReadInt32();
        d.friendPhotoFakeWaitDueTime = o.ReadInt32();
        d.friendPhotoLockSprite = StringSerializer.Read(o);
        d.friendPhotoWaitDueTime = o.ReadInt32();
        d.friendRecommendRefreshClickIntervalSeconds = o.ReadInt32();
        d.friendSearchButtonClickIntervalSeconds = o.ReadInt32();
        d.friend_fight_dungeon_id = o.ReadInt32();
        d.friend_fight_peak_dungeon_id = o.ReadInt32();
        d.getFriendAskMaxCount = o.ReadInt32();
        d.getGiftMaxCountPreDay = o.ReadInt32();
        // How many bytes the nested bonus occupies is decided by ConfBonusSerializer, so every
        // later field depends on its Read consuming exactly what its Write produced.
        d.giftContent = ConfBonusSerializer.Read(o);
        d.multidungeon_closeness_growth = o.ReadInt32();
        d.recommendFriendCountPreRequestTime = o.ReadInt32();
        d.recommendFriendRefreshenRatioMultiply100 = o.ReadInt32();
        d.recommendFriendRefreshenTimeInterval = o.ReadInt32();
        d.recommendFriendShowCountPrePage = o.ReadInt32();
        d.refreshenTimePreDay = StringSerializer.Read(o);
        d.sendFriendAskMaxCount = o.ReadInt32();
        d.sendGiftMaxCountPreDay = o.ReadInt32();
        return d;
    }
    /// <summary>
    /// Emits the flag first, then every field in the order Read expects. If the stream is
    /// truncated, Read's BinaryReader calls throw EndOfStreamException partway through.
    /// </summary>
    public static void Write (BinaryWriter o, ConfFriendConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.black_list_max_count);
        StringSerializer.Write(o, d.friendButtonSpriteNameBlueDisable);
        StringSerializer.Write(o, d.friendButtonSpriteNameBlueEnable);
        StringSerializer.Write(o, d.friendButtonSpriteNameYellowDisable);
        StringSerializer.Write(o, d.friendButtonSpriteNameYellowEnable);
        o.Write(d.friendListGetButtonClickIntervalSeconds);
        o.Write(d.friendLogoutTimeMaxShowDays);
        o.Write(d.friendMaxCount);
        o.Write(d.friendPhotoFakeWaitDueTime);
        StringSerializer.Write(o, d.friendPhotoLockSprite);
        o.Write(d.friendPhotoWaitDueTime);
        o.Write(d.friendRecommendRefreshClickIntervalSeconds);
        o.Write(d.friendSearchButtonClickIntervalSeconds);
        o.Write(d.friend_fight_dungeon_id);
        o.Write(d.friend_fight_peak_dungeon_id);
        o.Write(d.getFriendAskMaxCount);
        o.Write(d.getGiftMaxCountPreDay);
        ConfBonusSerializer.Write(o, d.giftContent);
        o.Write(d.multidungeon_closeness_growth);
        o.Write(d.recommendFriendCountPreRequestTime);
        o.Write(d.recommendFriendRefreshenRatioMultiply100);
        o.Write(d.recommendFriendRefreshenTimeInterval);
        o.Write(d.recommendFriendShowCountPrePage);
        StringSerializer.Write(o, d.refreshenTimePreDay);
        o.Write(d.sendFriendAskMaxCount);
        o.Write(d.sendGiftMaxCountPreDay);
    }
	}
}
