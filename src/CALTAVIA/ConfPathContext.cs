/*
 * Holds the values for the path templates' named slots. Instances come only from the static
 * factory, which uses the current platform string when os is empty.
 */
namespace CALTAVIA
{
    public class ConfPathContext
    {
		public string external_folder;
		public string init_data_folder;
		public string locale;
		public string save;

		public string os;

        public string external_art_folder;

        public string district;

        ConfPathContext()
		{}

        /// <summary>
        /// district defaults to cn and art_folder to an empty string; art_folder is stored as
        /// external_art_folder.
        /// </summary>
        public static ConfPathContext CreateAndSetOsSettingByOs(string external_folder, string init_data_folder, string locale, string save, 
			string art_folder = "", string os = "", string district = "cn")
		{
			var ret = new ConfPathContext
			{
				external_folder = external_folder,
				init_data_folder = init_data_folder,
				locale = locale,
				save = save,
				os = string.IsNullOrEmpty(os)? PlatformInfo.PlatformString : os,
                external_art_folder = art_folder,
                district = district,
			};
			
			return ret;
		}
    }
}
