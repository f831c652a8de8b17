/*
 * One trial row keyed by id: type, localized name, unlock level, command id, time limit, sort
 * index and two daily reward times in seconds.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("trial")]
     public class ConfTrialMainData
     {
          [ID]
          public int id; 
          public TrialType trial_type; 
          [LocaleAttribute()]
          public string name; 
          public int unlock_level; 
          public CmdID cmd_id; 
          public int time_limit; 
          public int sort_index; 
		  public int double_reward_time;   // 当天双倍奖励时间 单位秒
		  public int limit_reward_time;    // 当天限制奖励时间 单位秒
     }

}
