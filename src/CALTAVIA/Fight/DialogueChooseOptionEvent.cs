/*
 * Records a dialogue option choice as the dialogue id, the chosen index and the sentence to show
 * next, raised as DialogueChooseOption.
 */
using UnityEngine;
using Metadata;

namespace CALTAVIA.Fight
{
	/// <summary>
    /// 选择不通分支对话
    /// </summary>
	public class DialogueChooseOptionEvent : Client.StageEvent
	{
		public int dlgId;
		public int selectedIndex;
		public ConfSentence nextStc;
		public DialogueChooseOptionEvent(int dlg, int index, ConfSentence stc) : base(Metadata.StageEventType.DialogueChooseOption)
		{
			dlgId = dlg;
			selectedIndex = index;
			nextStc = stc;
		}
	} 
}
