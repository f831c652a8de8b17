namespace Unique
{
	using Metadata;
	using CALTAVIA;
	using Client;
	using CALTAVIA.Fight; 

	public class ConditionOnDialogChoose : Condition<OnDialogChooseDescriptor> 
	{
		bool _selectExceptOption;

		protected override void _OnBuildCompleted()
		{
			// The dialog is opened only if it is not already running. The subscription is made
			// first so that a quick choice is still seen.
			_selectExceptOption = false;

			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.DialogueChooseOption, _OnSelectOption);

			if(!Singleton<FightUIManager>.Instance.IsDialogueExecute(_descriptor.dlgId))
			{
				Singleton<FightUIManager>.Instance.ShowInteractiveDialog(_descriptor.dlgId, null);
			}
		}

		/// <summary>
		/// Stays true once the expected option is picked, until a later choice in the same dialog
		/// sets it back to false.
		/// </summary>
		protected override bool _CalculateImpl()
		{
			return _selectExceptOption;
		}

		protected override void _Stop()
		{
			Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.DialogueChooseOption, _OnSelectOption);
		}

		void _OnSelectOption( StageEvent e )
		{
			DialogueChooseOptionEvent evt = e as DialogueChooseOptionEvent;
			// Events for other dialogs are ignored, so several of these conditions can share the
			// event stream.
			if(evt != null && evt.dlgId == _descriptor.dlgId)
			{
				if(evt.selectedIndex == _descriptor.exceptChooseIndex)
					_selectExceptOption = true;
				else
					_selectExceptOption = false;
			}
		}
	}
}
