using System.Xml.Serialization;

namespace CALTAVIA
{
	/// <summary>
	/// Implicit values from zero; the order must stay fixed.
	/// </summary>
	public enum ChargeChannel
	{
		Google,	// Google计费
		ATM,	// 点卡充值
		Vinaphone,		// 越南移动运营商
		Viettel,		// Giga越南运营商
		Mobifone,		// Mobi越南运营商
	};
	
	public enum ChatChannel
	{
		/// <summary>
		/// MINVALUE and MAXVALUE are exclusive bounds; a valid channel lies between -1 and 10.
		/// </summary>
		MINVALUE = -1,
	    TOTAL = 0,//占位符，无实际用处
	    WORLD = 1,//世界
	    SYSTEM = 2,//系统
	    GUILD = 3,//公会
	    TEAM = 4,//队伍
	    CURRENT = 5,//当前
	    PRIVATE = 6,//个人
	    CONSCRIPT = 7,//招募
	    CROSS = 8,//跨服频道
	    WEDDING = 9,//婚宴频道
	    MAXVALUE = 10,
	};
}
