/*
 * Links a prompt id to a trial id and a prompt condition type.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("trialmaindataprompt")]
     public class ConfTrialMainDataPrompt
     {
          [ID]
          public int id; 
          public int trial_id; 
          public TrialPromptConditionType prompt_condition_type; 
     }

}
