/*
 * Update settings: an integer mode, an auto-update flag and a text prefix.
 */
using System.Xml.Serialization;



namespace CALTAVIA {
    public class ConfUpdateSetting
    {
        public int update_mode;			
        public bool auto_update_res;			
        public string update_txt_prefix;		
    }
}
