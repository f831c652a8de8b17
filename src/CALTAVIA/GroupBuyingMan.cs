/*
 * Exposes the last group-buying entry time, read from and stored in SettingsMan.
 */
namespace CALTAVIA {
public class GroupBuyingMan : Bean<GroupBuyingMan>
{
    public long LastEnterTime {
        get { return Bean<SettingsMan>.Instance.LastEnterGroupBuyingTime; }
        set { Bean<SettingsMan>.Instance.LastEnterGroupBuyingTime = value; }
    }
}

}
