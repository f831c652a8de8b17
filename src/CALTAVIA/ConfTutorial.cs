/*
 * A base tutorial definition keyed by id, which ConfFightTutorial and ConfSystemTutorial reuse
 * unchanged: a trigger type with optional parameters, module, UI and UI event, optional
 * preconditions, several optional flags, and the ordered ConfTutorialStep array. Fields the loaded
 * data leaves unset keep C# defaults: 0, false, null or the enum's zero value.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("tutorial")]
     public class ConfTutorial
     {
          [ID]
          public int id; 
          public bool once; 
          public int step_can_stop; 
          public TutorialTrigger trigger_type; 
          [Optional]
          public int trigger_param1; 
          [Optional]
          public int trigger_param2; 
          [Optional]
          public ModuleName trigger_module; 
          [Optional]
          public CmdID ui; 
          [Optional]
          public TutorialTriggerUIEvent ui_event; 
          [Optional]
          public ConfTutorial.ConfTutorialPrecondition[] preconditions; 
          [Optional]
          public bool terminate_when_precondition_unsatisfied; 
          [Optional]
          public bool tutorial_force; 
          [Optional]
          public bool finish_to_trigger; 
          public ConfTutorialStep[] steps; 
		  /// <summary>
		  /// Each precondition pairs a type with up to two optional integer parameters.
		  /// </summary>
		  [Serializable, XmlType("precondition")]
		  public class ConfTutorialPrecondition
		  {
			  public TutorialPreconditionType precondition_type; 
			  [Optional]
			  public int precondition_param1; 
			  [Optional]
			  public int precondition_param2; 
		  }
     }

}
