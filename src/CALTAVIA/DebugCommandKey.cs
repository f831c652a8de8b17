/*
 * Gives each debug command kind an integer code as a public constant, so callers can name a
 * command instead of writing its number. The codes are unique but not contiguous: 1 to 32 run in
 * order, the next few jump between 34 and 44, a second range starts at 100, and CROSSED_SERVER
 * sits alone at 301.
 */
namespace CALTAVIA 
{
	/// <summary>
	/// Holds only const fields and no state. C# copies const values into the code that uses them at
	/// compile time, so changing a number means rebuilding every dependent assembly.
	/// </summary>
	public class DebugCommandKey
	{
		public const int ENTER_BATTLE = 1;

		public const int INC_STATUS = 2;

		public const int ADD_TREASURE = 3;

		public const int ADD_ITEM = 4;

		public const int CLEAR_SOMETHING = 5;

		public const int ADD_EQUIPMENT = 6;

		public const int ADD_HERO = 7;

		public const int DUNGEON_FINISH = 8;

		public const int GET_HERO_FIGHTPOWER = 9;

		public const int SET_MILITARY_RANK_LEVEL = 10; 

		public const int ADD_EIDOLON = 11;

		public const int MIRROR = 12;
		// 清空任务
		public const int CLEAR_TASK = 13;

		public const int ADD_TASK = 14;

		public const int DELETE_TASK = 15;

		public const int FINISH_TASK = 16;

		public const int GET_TUTORIAL = 17;

		public const int SET_TUTORIAL = 18;

		public const int SPAN_DAY = 19;
		// 增加活跃度
		public const int ADD_ACTIVITY_POINT = 20;

		public const int ADD_ACHIEVEMENT_POINT = 21;

		public const int SEND_TEST_MAIL = 22; 

		public const int BROADCAST_ROLL_MESSAGE = 23;

		public const int URGENT_SYSTEM_MESSAGE = 24;

		public const int DESIGNER_CUSTOMIZE_ROLE_INFO = 25;

		public const int CHANGE_ACTIVITY_CREATE_DATE = 26;

		public const int CHANGE_ACTIVITY_REFRESH_DATE = 27;

		public const int START_COOP_BATTLE = 28;   

		public const int RESET_STAGE_TIMES = 29;   

		public const int CLEAR_ACTIVITY_DATA = 30;   

		public const int ADD_TITLE = 31;  

		/// <summary>
		/// The in-order run ends at 32. The constants below are declared out of numeric order and
		/// leave 33 unassigned.
		/// </summary>
		public const int DELETE_TITLE = 32;

		//	增加货币	
		public const int CHARGE_SIMULATOR = 37; 
		// 突破异界
		public const int SKIP_ENDLESS_CHALLENGE = 34;
		// 直接设置天梯排名
		public const int TOURNAMENT_DAN_STAR = 35; 
		// 直接设置天梯积分
		public const int TOURNAMENT_CREDIT = 36;  
		// 创建装扮
		public const int CREATE_HERO_FASHION = 38;

		/// <summary>
		/// With PET at 44 and SET_CAPTAIN at 40, the values 39 and 41 to 43 are unused. Check the
		/// whole list before choosing a new value, because the compiler accepts two constants with
		/// the same number.
		/// </summary>
		public const int PET = 44;

		public const int SET_CAPTAIN = 40; 
		
		/// <summary>
		/// Within this range, 109, 113 and 114 are skipped.
		/// </summary>
		public const int CREATE_FACTION = 100;

		public const int CREATE_GHOST_FACTION = 101;

		public const int ADD_GHOST_FACTION_MEMBER = 102;

		public const int ADD_FACTION_DONATION_VALUE = 103;

		public const int ADD_FACTION_FUNDS = 104;

		public const int SET_FACTION_BOSS_MAX_CHAPTER = 105;

		public const int COMPLETED_FACTION_BOSS = 106;

		public const int COMPLETED_FORTUNE_DUNGEON = 107;

		public const int RESET_FACTION_BOSS = 108;

		public const int CLEAR_RESTAURANT_DATA = 110;

		public const int REFRESH_MIRROR = 111;

		public const int RESET_FACTION_ROUTINE_DUNGEON_CHAPTER = 112;

		public const int SET_FACTION_WAR_CS_CHAMPION = 115;

		public const int SET_FACTION_WAR_CS_APPLY = 116;

		public const int TOP_TOURNAMENT_ROBOT = 117;

		public const int TOP_TOURNAMENT_ATTEND = 118;

		public const int TOP_TOURNAMENT_CREDIT = 119;

		public const int ENTER_WEDDING = 120;

		public const int CROSSED_SERVER = 301;
	}
}
