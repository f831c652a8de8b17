/*
 * One tutorial step built from four nested parts: an optional precondition, a trigger condition,
 * the show performance and a finish condition. Each part has one required enum type field, and
 * every other member of the nested classes is optional. ConfTutorial.steps holds these steps in
 * order.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("tutorialstep")]
     public class ConfTutorialStep
     {
          [Optional]
          public ConfTutorialStep.ConfTutorialStepPrecondition precondition; 
          public ConfTutorialStep.ConfTutorialStepTriggerCondition trigger_condition; 
          public ConfTutorialStep.ConfTutorialStepShow performance; 
          public ConfTutorialStep.ConfTutorialStepFinishCondition finish_condition; 
		  /// <summary>
		  /// Besides its type and parameters, this precondition carries jump_to, drop_only_this and
		  /// a terminate flag that shares its name with the one on ConfTutorial.
		  /// </summary>
		  [Serializable, XmlType("step_precondition")]
		  public class ConfTutorialStepPrecondition
		  {
			  public TutorialStepPreconditionType step_precondition_type; 
			  [Optional]
			  public int trigger_param1; 
			  [Optional]
			  public int trigger_param2; 
			  [Optional]
			  public ModuleName module_param; 
			  [Optional]
			  public bool terminate_when_precondition_unsatisfied; 
			  [Optional]
			  public bool drop_only_this; 
			  [Optional]
			  public int jump_to; 
		  }
		  /// <summary>
		  /// The trigger type plus an optional float time and an optional event name.
		  /// </summary>
		  [Serializable, XmlType("step_trigger_condition")]
		  public class ConfTutorialStepTriggerCondition
		  {
			  public TutorialStepTrigger trigger_type; 
			  [Optional]
			  public float time; 
			  [Optional]
			  public string event_name; 
		  }
		  /// <summary>
		  /// Presentation settings for the step: text, icon, dialog and animation ids, voice,
		  /// target window and button, mask, hand, scale and ring effects, timing, pause, position
		  /// and layout flags.
		  /// </summary>
		  [Serializable, XmlType("step_show")]
		  public class ConfTutorialStepShow
		  {
			  public TutorialStepShow show_type; 
			  [Optional]
			  public string title; 
			  [Optional]
			  public string icon_path; 
			  [Optional]
			  public string desc; 
			  [Optional]
			  public int dialog_id; 
			  [Optional]
			  public int animation_id; 
			  [Optional]
			  public int moogle_type; 
			  [Optional]
			  public string voice; 
			  [Optional]
			  public WindowID ui; 
			  [Optional]
			  public string button; 
			  [Optional]
			  public int param; 
			  [Optional]
			  public string param_special; 
			  [Optional]
			  public bool full_screen; 
			  [Optional]
			  public bool mask_force; 
			  [Optional]
			  public bool use_force_scaleeffect; 
			  [Optional]
			  public ScaleEffectType scale_effect_type; 
			  [Optional]
			  public bool use_blue_frame; 
			  [Optional]
			  public bool force_effect_target_hand; 
			  [Optional]
			  public bool mask_time; 
			  [Optional]
			  public TutorialMaskTime mask_time_type; 
			  [Optional]
			  public bool use_hand; 
			  [Optional]
			  public TutorialMaskHandDir hand_dir; 
			  [Optional]
			  public bool use_ringeffect; 
			  [Optional]
			  public float time; 
			  [Optional]
			  public bool pause; 
			  [Optional]
			  public FFVector3 pos; 
			  [Optional]
			  public TutorialMaskVoiceDir voice_dir; 
			  [Optional]
			  public bool auto_set_tip_pos; 
			  [Optional]
			  public bool moogle_left; 
			  [Optional]
			  public bool skip_animation; 
			  /// <summary>
			  /// The only member with an initializer, so Click stays unless data overwrites it; the
			  /// other optional fields fall back to C# defaults such as false, 0 or null.
			  /// </summary>
			  [Optional]
     		  public HandAnimationType hand_animation_type = HandAnimationType.Click;
		  }
		  /// <summary>
		  /// Holds only the finish type.
		  /// </summary>
		  [Serializable, XmlType("finish_condition")]
		  public class ConfTutorialStepFinishCondition
		  {
			  public TutorialStepFinish finish_type; 
		  }
     }

}
