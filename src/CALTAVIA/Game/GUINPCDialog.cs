/*
 * Presents an NPC conversation window: the NPC's name, the first sentence of its default dialogue,
 * and a list of entries that TaskMan builds for that NPC. Choosing an entry first closes this
 * window and then opens another UI screen, starts a task dialogue through DialogueMan, or starts
 * path finding. Player control is disabled while the window is shown and restored on hide. The NPC
 * camera is reset on hide unless the chosen entry leads straight into another NPC talk. The
 * command's OnExit callback runs at most once per showing, guarded by hasCall.
 */
using System;
using UnityEngine;
using Unique;
using Unique.Audio;
using Unique.Cameras;
using Metadata;
using Client.Character;

using CALTAVIA.Unity;
using CALTAVIA.Fight;

using System.Linq;

namespace CALTAVIA.Game
{	
    public class GUINPCDialog : GUIWindow 
	{
		public UIList uiItemList;
		public UILabel talkLabel;
		public Collider btnClose;
		public UILabel npcName;
		public UISprite spSelectionBG;
		public UIPanel plSelectionList;
		public UILocaleLabel lbHelp;
		
		/// <summary>
		/// These layout metrics are set in the inspector. RefreshContent grows the background, the
		/// list clip and the help label's offset by ceilHeight for each entry beyond the first.
		/// </summary>
		public int ceilHeight;
		public int originalBGHeight;
		public float originalHelpPositionY;
		
		public class Cmd : CmdBase 
		{
			public TalkingNPCTemplate npcTemplate;
			public System.Action OnExit;
			public Character Talker;
			public Cmd(TalkingNPCTemplate talkTemplate,System.Action exit, Character talker)
				: base(CmdID.CmdNPCDialog) 
			{
				npcTemplate = talkTemplate;
				OnExit = exit;
				Talker = talker;
			}
		}
		
		private bool started = false;
		private ListEventListener listEventListener;
		/// <summary>
		/// Cleared when the chosen entry opens an NPC-talk dialogue, so OnHide leaves the NPC
		/// camera as it is.
		/// </summary>
		bool needResetCamera = true;
		
		Cmd Command
		{
			get{ return GetCmd<Cmd>(); }
		}
		
		void Start()
		{
			if ( started ) return;
			started = true;
			
			UIEventUtils.OnClick(btnClose, OnBtnClose);
			
			listEventListener = new ListEventListener{
					onClickItem = OnClickListItem
				};
			
		}
		
		protected override void OnShow()
		{
			Start();
			// Reset for each showing before OnRefresh. hasCall is reset last, so OnExit having run
			// in an earlier showing does not block it in this one.
			needResetCamera = true;
			if(uiItemList != null)
				uiItemList.AddEventListener(listEventListener);
			
			HostPlayerController.SetEnable(false);
			
			OnRefresh();
			
			hasCall = false;
		}
		
		protected override void OnHide()
		{
			Start();
			HostPlayerController.SetEnable(true);
			
			if(uiItemList != null) 
				uiItemList.RemoveEventListener(listEventListener);
			
			if(needResetCamera)
				Singleton<DialogueMan>.Instance.ResetNPCCameraForNPCDialog();
			
			// If no entry was chosen, hiding still runs OnExit once. Passing true skips Finish,
			// because the window is already being hidden.
			if(!hasCall)
			{
				ClosePage(true);
			}
		}
		
		protected override void OnRefresh()
		{
			if (Command != null)
			{
				RefreshContent(Command.npcTemplate);
				RefreshTalkContent(Command.npcTemplate.defaultDialouge);
			}
		}
		
		void RefreshContent(TalkingNPCTemplate npcTemplate)
		{
			var tempList = Bean<TaskMan>.Instance.GetNPCDialogShowItemList(npcTemplate);
			if (tempList.Count != 0)
			{
				uiItemList.SetData(new ListProvider(tempList.ToList()), true);
				// More than three entries enable the list component; three or fewer disable it.
				if(tempList.Count>3) 
					uiItemList.SetEnabledEx(true);
				else 
					uiItemList.SetEnabledEx(false);
				
				
				if((spSelectionBG !=  null)&&(plSelectionList != null)&&(lbHelp != null))
				{
					// For example, with 4 entries, ceilHeight 60 and originalBGHeight 100:
					// background height 280, clip height 240, panel y 90 (integer division), and
					// the help label raised by 180.
					spSelectionBG.height = originalBGHeight + ceilHeight*(tempList.Count - 1);
					
					var bigClip = plSelectionList.baseClipRegion;
					bigClip.w = ceilHeight*tempList.Count;
					plSelectionList.baseClipRegion = bigClip;

					var big = plSelectionList.transform.localPosition;
					big.y = ceilHeight*(tempList.Count -1)/2;
					plSelectionList.transform.localPosition = big;
					
					var helpLocalPos = lbHelp.transform.localPosition;
					helpLocalPos.y = originalHelpPositionY  + ceilHeight*(tempList.Count -1);
					lbHelp.transform.localPosition = helpLocalPos;
				}
			}
		}
		
		void RefreshTalkContent(int dialogueId)
		{
			npcName.SetLocalTextEx(Command.npcTemplate.name);
			// The label is cleared first, so a missing dialogue or sentence leaves it empty
			// instead of showing the previous text.
			talkLabel.SetTextEx( "" );
			ConfDialogue dialogueConf = Config.Get<ConfDialogue>( dialogueId );
			if(dialogueConf != null && dialogueConf.sentences.Length > 0 )
			{
				ConfSentence sentenceConf = Config.Get<ConfSentence>( dialogueConf.sentences[0] );				
				if( sentenceConf != null )
				{
					talkLabel.SetTextEx( Locale.L( sentenceConf.word ) );
				}
			}
		}
		
		void OnBtnClose()
		{
		}
		
		void OnClickListItem(ListEvent evt)
		{
			if (Command == null) return;
			// Each branch below closes the page before handing off, so Finish and OnExit run
			// before the next screen or dialogue starts.
			if (!(evt.ObjectParam is DataShowNPCDialogItem)) return;
			
			DataShowNPCDialogItem itemData = evt.ObjectParam as DataShowNPCDialogItem;
			if (itemData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_FUNCTION)
			{
				Unique.Audio.AudioEngine.Play2DSound(itemData.relatedUIVoice);
				// The dungeon entry opens the dungeon list directly. Any other function entry
				// navigates to the screen's default command, or to an empty command when there is
				// none.
				if (itemData.relatedUI == CmdID.CmdDungeonMain)
				{
					DungeonTool.OpenDungeonList(false);
					ClosePage(false);
				}
				else
				{
					var cmd = Bean<UIMan>.Instance.architectureMan.CreateDefaultCmd(itemData.relatedUI);
					if (cmd == null)
						Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(itemData.relatedUI));
					else
						Bean<UIMan>.Instance.NavigateShow(cmd);
					ClosePage(false);
				}
			}
			else if (itemData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_ACCEPTABLE)
			{
				if(TaskTool.CheckDialogTypeIsNPCTalk(TaskTool.GetTaskRelatedAcceptDialogueId(itemData.taskConf.id)))
					needResetCamera = false;
				ClosePage(false);
				Singleton<DialogueMan>.Instance.NPCInteractWithAcceptableTask(itemData.taskConf.id, Command.Talker);
				
			}
			else if (itemData.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_GOING)
			{
				if (itemData.taskData.IsMultiStepTask)
				{
					// For cycle tasks, a finished cycle goes to the finish dialogue; otherwise the
					// current sub-task's step dialogue is used. With no current sub-task, nothing
					// happens and the page stays open.
					if (itemData.taskConf.task_type == TaskType.TASK_TYPE_CYCLE)
					{
						if (itemData.taskData.TaskStatus == TaskStatus.TASK_HAS_FINISHED)
						{
							if(TaskTool.CheckDialogTypeIsNPCTalk(TaskTool.GetTaskRelatedFinishDialogueId(itemData.taskConf.id)))
								needResetCamera = false;
							ClosePage(false);
							Singleton<DialogueMan>.Instance.NPCInteractWithAcceptedTask(itemData.taskConf.id, Command.Talker,false);
						}
						else if(itemData.taskData.cycleData.nowSubCycleTaskData != null )
						{
							if(TaskTool.CheckDialogTypeIsNPCTalk(
								itemData.taskData.cycleData.nowSubCycleTaskData.stepData.nowStepConf.dialog_id))
								needResetCamera = false;
							ClosePage(false);
							Singleton<DialogueMan>.Instance.NPCInteractWithTaskStep(itemData.taskConf, 
							                                                       	itemData.taskData.cycleData.nowSubCycleTaskData.stepData.nowStepConf,
																					Command.Talker);
						}
					}
					else
					{
						if(TaskTool.CheckDialogTypeIsNPCTalk(
								itemData.taskData.stepData.nowStepConf.dialog_id))
								needResetCamera = false;
						ClosePage(false);
						Singleton<DialogueMan>.Instance.NPCInteractWithTaskStep(itemData.taskConf, itemData.taskData.stepData.nowStepConf,
																				Command.Talker);
					}
				}
				else
				{
					// For a single-step task, the finish dialogue opens if the award can be
					// claimed. Otherwise the page closes and path finding uses the task's
					// path_find setting, which sets needResetCamera back to true.
					if(TaskTool.CheckDialogTypeIsNPCTalk(TaskTool.GetTaskRelatedFinishDialogueId(itemData.taskConf.id)))
						needResetCamera = false;
					
					if (Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAward(itemData.taskConf.id))
					{
						ClosePage(false);
						Singleton<DialogueMan>.Instance.NPCInteractWithAcceptedTask(itemData.taskConf.id, Command.Talker,
																					false);
					}
					else
					{
						needResetCamera = true;
						ClosePage(false);
						Bean<UIPathFindingMan>.Instance.TryPathFinding(itemData.taskConf.path_find, false,itemData.taskConf.id);
					}
				}
			}
		}
		
		void OnNearbyNPCChange()
		{
			if (Singleton<DialogueMan>.Instance.NearbyNPCUnit == null)
			{
				ClosePage(false);
			}
		}
		
		bool hasCall=false;
		/// <summary>
		/// Finish is called unless hasFinished is true. OnExit then runs only if it has not run
		/// yet, so repeated calls do not invoke it twice.
		/// </summary>
		void ClosePage(bool hasFinished=false)
		{
			if(!hasFinished)
				Finish();
			if (Command.OnExit != null && !hasCall)
			{
				Command.OnExit();
				hasCall = true;
				
			}
		}
    }
}
