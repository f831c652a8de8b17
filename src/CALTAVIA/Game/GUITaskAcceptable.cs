/*
 * Lists the tasks the player can accept, rebuilding the list on enable and whenever TaskMan raises
 * OnTasksChanged.
 */
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Client.Character;
using Metadata;
using Unique;
using Unique.Cameras;

namespace CALTAVIA.Game 
{
	public class GUITaskAcceptable : GUIView 
	{
		public UIList uiTaskList;
		
		bool started = false;
		TaskMan taskMan;
		void Start ()
		{
			if ( started ) return;
			started = true;
			
			taskMan = Bean<TaskMan>.Instance;
		}
		
		void OnEnable()
		{
			Start();
			var tm = Bean<TaskMan>.Instance;
			tm.OnTasksChanged += RefreshContent;
			RefreshContent();
		}
		
		void OnDisable()
		{
			Start();
			var tm = Bean<TaskMan>.Instance;
			tm.OnTasksChanged -= RefreshContent;
		}
		
		void RefreshContent()
		{
			Start();
			if (uiTaskList != null)
			{
				// ToList copies the pack into a new list before the using block disposes the pack.
				// The empty-list tip is set again on each refresh.
				using( var acceptablePackList = taskMan.GetAcceptableTaskPack() )
				{
					uiTaskList.SetData(new ListProvider(acceptablePackList.ToList()), true);
					uiTaskList.NoDataTipText = Locale.L("ui.task.current.list.empty");
					
				}
			}
		}
	}
}
