/*
 * Tracks whether one title is owned. Its config comes from Config by TitleId, and its status moves
 * between unobtained, obtained and obtained-but-expired. RefreshContent applies server values and
 * derives the status from them. UpdateStatus later re-checks expiry against a supplied time, and
 * Reset returns the title to unobtained.
 */
namespace CALTAVIA
{
    public class DataTitle
    {
        public int TitleId;
        public bool Permanent;

        public ConfTitle TitleConf
        {
            get
            {
                return Config.Get<ConfTitle>(TitleId, true);
            }
        }

        public int TabId
        {
            get
            {
                var conf = TitleConf;
                // Returns 0 when the title has no config.
                return (null == conf) ? 0 : conf.tab_id;
            }
        }

        //角色所有称号数据--不论是否已经获得
        public TitleStatus ObtainStatus = TitleStatus.TITLE_UNOBTAINED;
        public long uuid = 0;//仅拥有包括称号使用cd、称号展示cd等信息，不用保存
        public long ExpireTime = 0;//expires in null, undefined, or 0. permanent权吧！ if titletype is TITLE_TEMP

        public DataTitle(int titleId)
        {
            //title的本地读表数据复制到DataTitle里面
            TitleId = titleId;
            ObtainStatus = TitleStatus.TITLE_UNOBTAINED;
        }

        public void Reset()
        {
            ObtainStatus = TitleStatus.TITLE_UNOBTAINED;
        }

        public void UpdateStatus(long nowTime)
        {
            // Unobtained titles stay unobtained here, and permanent titles keep their current
            // status.
            if (TitleStatus.TITLE_UNOBTAINED != ObtainStatus)
            {
                if (!Permanent)
                {
                    // The comparison is strict: with ExpireTime 1000 and nowTime 1000 the title
                    // becomes expired.
                    ObtainStatus = (ExpireTime > nowTime) ? TitleStatus.TITLE_OBTAINED : TitleStatus.TITLE_OBTAINED_BUT_EXPIRED;
                }
            }
        }

        public void RefreshContent(long titleUuid, bool isPermanent, long expireTime, long nowTime)
        {
            uuid = titleUuid;
            Permanent = isPermanent;
            ExpireTime = expireTime;
            // A permanent title counts as obtained whatever expireTime holds. Otherwise the same
            // strict expiry check as in UpdateStatus applies.
            ObtainStatus = isPermanent ? TitleStatus.TITLE_OBTAINED : (ExpireTime > nowTime) ? TitleStatus.TITLE_OBTAINED : TitleStatus.TITLE_OBTAINED_BUT_EXPIRED;
        }
    }
}
