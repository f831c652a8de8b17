
/*
 * Lets a local roll message pass its check only when the local user belongs to a faction.
 */
namespace CALTAVIA
{
    public class CrystalTransportLocalNotice : LocalNoticeBase
    {
        protected override bool Check(ConfLocalRollMsgItem conf)
        {
            return Bean<LocalUserFactionMan>.Instance.MyFaction != null;
        }
    }
}
