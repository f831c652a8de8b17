/*
 * Adds a captain item config lookup to DataItem, reading element and exp from config by id, each 0
 * when no config exists.
 */
namespace CALTAVIA
{
    public class DataItemCaptain : DataItem
    {
        public ConfItemCaptain ItemCaptainConf { get { return Config.Get<ConfItemCaptain>(id, true); } }
        public int HeroElement { get { return ItemCaptainConf?.hero_element ?? 0; } }
        public int CaptainExp { get { return ItemCaptainConf?.exp ?? 0; } }
    }
}
