/*
 * Display data for a pet icon; the pet config is looked up by cfgid whenever a name is needed.
 */
namespace CALTAVIA
{
    public class DataPetIconView
    {
        public int cfgid;
        public string name;
        public int level;
        public int star;
        /// <summary>
        /// An explicitly set name wins; otherwise the config name is used, and an empty string when
        /// no config exists.
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    ConfPet confPet = Config.Get<ConfPet>(cfgid, true);
                    return confPet != null ? confPet.Name : string.Empty;
                }
                else
                {
                    return name;
                }
            }
        }
        /// <summary>
        /// Colors the resolved Name by the config quality, using quality 0 when the config is
        /// missing.
        /// </summary>
        public string NameWithColor
        {
            get
            {
                ConfPet confPet = Config.Get<ConfPet>(cfgid, true);
                int quality = confPet != null ? confPet.quality : 0;
                return QualityColorTool.GetColoredStrFromQuality(Name, quality);
            }
        }
    }
}
