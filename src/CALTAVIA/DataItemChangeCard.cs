/*
 * Exposes a change card's config, looked up by id on each read, and its remaining-use count and
 * last begin time from an ItemExtraChangeCard extra. Both values are 0 when the extra has another
 * type or is missing.
 */
namespace CALTAVIA
{
	public class DataItemChangeCard : DataItemProp
	{
        public ConfItemChangeCard ChangeCardConf
		{
			get
			{
				return Config.Get<ConfItemChangeCard>(id);
			}
		}

        public ItemExtraChangeCard ChangeCardExtra
        {
            get
            {
                return this.Extra as ItemExtraChangeCard;
            }
        }

        public int RemainUseCount
        {
            get
            {
                return this.ChangeCardExtra != null ? ChangeCardExtra.remain_use_count : 0;
            }
        }

        public long LastBeginTime
        {
            get {
                return this.ChangeCardExtra != null ? ChangeCardExtra.last_begin_time : 0;
            }
        }
	}
}
