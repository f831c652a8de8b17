/*
 * Top arena settings as fields: display and play types, SerializableTimeSpan values for the open
 * and end times, the bonus accumulation limit and the produce interval, history sprite names, a
 * free challenge count, bonuses and several ids. Its only behavior is ToString, which renders the
 * open window.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("toparenaconst")]
     public class ConfTopArenaConst
     {
          [Optional]
          public EOneTimeRewardShowType showAwardType; // 首次显示奖励
          [Optional]
          public DungeonPlayType dungeonPlayType; // 副本玩法类型
          public SerializableTimeSpan openTime;
          public SerializableTimeSpan endTime;
          public SerializableTimeSpan bonusAccumulateTimeLimit; // 可领取的奖励时间
          public SerializableTimeSpan produceInterval;

          [Sprite]
          public string fight_history_sprite_win; 
          [Sprite]
          public string fight_history_sprite_lose; 
          [Sprite]
          public string fight_history_sprite_rank_up; 
          [Sprite]
          public string fight_history_sprite_rank_down; 

          public int dailyFreeChallengeCount;
          public ConfBonus[] revenuesType; 
          public int degradeMsgId;
          [Optional]
          public int defenseSuccessed;
          public string chairModelPath;     // 王座模型路径
          public int dungeonId;
          public int attackCountShopItemId; // 挑战次数购买表 
          
          public ConfBonus[] winBonuses; 
          public ConfBonus[] loseBonuses; 

          /// <summary>
          /// Converts both times to TimeSpan and formats each one with
          /// TimeUtil.FormatTimeSpanDetailByHM, joining them as open-end with a hyphen; nothing
          /// checks the end time against the open time.
          /// </summary>
          public override string ToString()
          {
               return string.Format("{0}-{1}", TimeUtil.FormatTimeSpanDetailByHM(openTime.ToTimeSpan()), TimeUtil.FormatTimeSpanDetailByHM(endTime.ToTimeSpan()));
          }
     }

}
