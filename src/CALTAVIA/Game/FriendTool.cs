/*
 * Turns FriendMan's lists into arrays by copying each into one of three static buffers. The
 * buffers are reused across calls and grow to a power of two when too small. A returned array is
 * overwritten by the next getter that shares its buffer. Each getter also records the list's real
 * length in one shared count, which GetValidFixedLength returns. That count must be read before
 * another getter runs, since slots past it are null.
 */
using System;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
public static class FriendTool
{
    /// <summary>
    /// Smallest buffer ListToArray allocates, so even a 3-item list gets 8 slots.
    /// </summary>
    private const int MinArrayLength = 8;

    /// <summary>
    /// Shared by the three sorted-friend getters and GetGiftReadyFriends.
    /// </summary>
    private static DataFriend[] fixedLengthFriends;
    private static DataFriendApp[] fixedLengthApplicants;
    /// <summary>
    /// Shared by all three recommend getters and the blacklist.
    /// </summary>
    private static DataRemotePlayer[] fixedLengthStrangers;
    /// <summary>
    /// Real entry count of whichever buffer was filled last; every getter overwrites it.
    /// </summary>
    private static int validFixedLength = 0;
       
  
    /// <summary>
    /// 查看陌生人信息
    /// </summary>
    /// <param name="player_info"></param>
    [NoToLua]
    public static void ShowDialogRecommendation(DataRemotePlayer player_info)
    {
        // Opens only if the player exists, the friend list has room, and the player is neither a
        // friend nor already recommended in the dungeon.
        if (player_info != null &&
            Bean<FriendMan>.Instance.CanAddFriend() &&
            !Bean<FriendMan>.Instance.IsFriend(player_info.PlayerId) &&
            !Bean<FriendMan>.Instance.HasRecommendedInDungeon(player_info.PlayerId))
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIShowRecommendedFriendInfo.Cmd(player_info));
        }

    }

    /// <summary>
    /// Returns a 0/1 prompt flag, not a count, and 0 until FriendMan has fetched data.
    /// </summary>
    [NoToLua]
    public static int NumOfNew()
    {
        if (!Bean<FriendMan>.Instance.HasFetchedData)
            return 0;
        
        return Bean<FriendMan>.Instance.ShowFriendPrompt ? 1 : 0;
    }

    public static int GetValidFixedLength()
    {
        return validFixedLength;
    }

    public static DataFriend[] GetFriendsSortedByOnline()
    {
        return GetFriends(EFriendSortType.OnlineState);
    }

    public static DataFriend[] GetFriendsSortedByFightPower()
    {
        return GetFriends(EFriendSortType.FightPower);
    }

    public static DataFriend[] GetFriendsSortedByGift()
    {
        return GetFriends(EFriendSortType.SendGiftState);
    }

    public static DataFriendApp[] GetApplicants()
    {
        using (var temp = Bean<FriendMan>.Instance.GetSortedApplicants())
        {
            return ListToArray(temp, ref fixedLengthApplicants, out validFixedLength);
        }
    }

    public static DataRemotePlayer[] GetCurrentRecommends()
    {
        using (var temp = Bean<FriendMan>.Instance.GetCurrentRecommends())
        {
            return ListToArray(temp, ref fixedLengthStrangers, out validFixedLength);
        }
    }

    public static DataRemotePlayer[] GetRecommendsDispiteExpiration()
    {
        using (var temp = Bean<FriendMan>.Instance.GetCurrentRecommendsDispiteExpiration())
        {
            return ListToArray(temp, ref fixedLengthStrangers, out validFixedLength);
        }
    }

    public static DataRemotePlayer[] GetNextRecommends()
    {
        using (var temp = Bean<FriendMan>.Instance.GetNextRecommends())
        {
            return ListToArray(temp, ref fixedLengthStrangers, out validFixedLength);
        }
    }

    public static DataFriend[] GetGiftReadyFriends()
    {
        using (var temp = Bean<FriendMan>.Instance.GetGiftList())
        {
            return ListToArray(temp, ref fixedLengthFriends, out validFixedLength);
        }
    }

    public static DataRemotePlayer[] GetBlacklist()
    {
        using (var temp = Bean<FriendMan>.Instance.GetBlackList())
        {
            return ListToArray(temp, ref fixedLengthStrangers, out validFixedLength);
        }
    }

    private static DataFriend[] GetFriends(EFriendSortType sortType)
    {
        using (var temp = Bean<FriendMan>.Instance.GetSortedFriends(sortType))
        {
            return ListToArray(temp, ref fixedLengthFriends, out validFixedLength);
        }
    }

    /// <summary>
    /// Reallocates only when the buffer is shorter than the list; a 10-item list with an 8-slot
    /// buffer gets 16 slots. The whole array is cleared first, so slots past validLength are null.
    /// A null list counts as 0, and with no buffer either, null is returned.
    /// </summary>
    private static T[] ListToArray<T>(IList<T> list, ref T[] array, out int validLength)
        where T : class
    {
        int listLength = 0;
        int arrayLength = 0;
        if (list != null)
            listLength = list.Count;
        if (array != null)
            arrayLength = array.Length;
        validLength = listLength;
        if (arrayLength < listLength)
            array = new T[Math.Max(MinArrayLength, GraterOrEqualPot(listLength))];
        if (array != null)
            Array.Clear(array, 0, array.Length);
        for (int i = 0; i < listLength; i++)
        {
            array[i] = list[i];
        }
        return array;
    }

    /// <summary>
    /// Rounds up to a power of two: 20 has top bit 16 and differs from it, so 32; 16 stays 16; 0 or
    /// less returns 0.
    /// </summary>
    private static int GraterOrEqualPot(int value)
    {
        if (value <= 0)
            return 0;

        int msbIndex = MostSignificantSetBit(value);
        int potBase = 1 << msbIndex;
        return ((value ^ potBase) == 0) ? potBase : (potBase << 1);
    }

    /// <summary>
    /// Halving search: when the upper part is non-zero, the value shifts down and index grows by
    /// that width. For 20, the 0xf0 step gives index 4 and value 1, the final check makes 5, and 4
    /// is returned. Callers pass only positive values.
    /// </summary>
    private static int MostSignificantSetBit(int value)
    {
        int index = 0;

        if ((value & 0x7fff0000) != 0)
        {
            index += 16;
            value >>= 16;
        }

        if ((value & 0xff00) != 0)
        {
            index += 8;
            value >>= 8;
        }

        if ((value & 0xf0) != 0)
        {
            index += 4;
            value >>= 4;
        }

        if ((value & 0xc) != 0)
        {
            index += 2;
            value >>= 2;
        }

        if ((value & 0x2) != 0)
        {
            index++;
            value >>= 1;
        }

        if (value != 0)
            index++;

        return index - 1;
    }
}
}
