/*
 * Declares three configuration classes: a locale debug flag, a patch auto-download switch, and
 * ConfFunctionSwitchConst. ConfFunctionSwitchConst is a set of feature switches, URLs and store
 * identifiers read from XML under functionswitchconst. AppConfig holds one instance of each as
 * FFData, and the last is also marked LuaConf(false).
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
	public class ConfLocale
	{
        /// <summary>
        /// 国际化调试时，每一个 UILabel 的 Text 已经设置为对应的值
        /// 这里是增加 [{value}] 标记
        /// </summary>
        public bool debug_mark_text;
	}
	/// <summary>
	/// 选择更新方式配置项
	/// </summary>
	public class ConfPatchdownload {
		public bool auto_download;
	}
	[Serializable]
    [XmlType("functionswitchconst")]
    public class ConfFunctionSwitchConst {
		public bool download_and_login_feecback;
		public string contact_customer_services_url;
        public string charge_tip_url;
		public string gift_code_get_url;
		public string maintown_facebook_url;
		public string jump_to_appstore_url;
		public string jump_to_googleplay_url;
		public string market_name;
		public string package_name;
        public bool enable_bugreport = true;
        /// <summary>
        /// 是否显示特别的页面（在设置中）来允许切换账号
        /// </summary>
        public bool show_setting_specail_page;
        public string flmobile_question_url;
        public string flmobile_guide_url;
        public string flomobile_notice_url;
        public bool show_charge_money_with_another_money;
        public float charge_money_with_another_money_ratio = 1;
        public bool disable_unifiedicon_vip;
        public bool shield_randomname;
        public bool check_outside_achievement_got=false;
        public string time_extra_detail;
		public bool show_announcement_only_logined;
		public bool enable_announcement = true;
        public bool small_pkg_use_movie; 
        public string[] small_pkg_use_movie_names;
		public int jump_seconds = 10;//在途跳转时间
		public bool disable_troop_hero_icon_jump;
		public bool disable_dlg_player_info_private_chat;

        /// <summary>
        /// Third-party charge display has one switch per platform, plus an integer role level that
        /// is 0 unless set.
        /// </summary>
        public bool show_thirdparty_charge_interface_ios;
        public bool show_thirdparty_charge_interface_android;
        public int show_thirdpart_charge_interface_rolelevel;
        public bool show_dailygift;
        public bool show_logingift;
    }
}
