/*
 * Shows daily activity-point progress and the award tiers it unlocks. A slider and a label show
 * current points against the configured maximum. Each tier slot has three alternative objects: a
 * locked item, a claim button and a claimed item. Clicking any of them opens an award dialog for
 * that tier's config entry, and the claim button's dialog commits the claim through TaskMan. The
 * view refreshes on enable and whenever TaskMan raises OnTasksChanged, and it unsubscribes on
 * disable.
 */
using System;
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDailyHeader : GUIView
    {
        public UISlider pointSlider;
        public UILabel totalPointLabel;
        public UILabel[] pointLabels;
        public GameObject[] awardItems;
        public GameObject[] awardItemsGet;
        public GameObject[] btnGetAward;
        public UILabel resetTimeLabel;
		
		bool started = false;
		TaskMan taskMan;
		void Start ()
		{
			// The guard lets OnEnable, OnDisable and RefreshContent call Start directly. Unity
			// runs OnEnable before Start, and taskMan must be set before any refresh.
			if ( started ) return;
			started = true;
			
			taskMan = Bean<TaskMan>.Instance;
			
			InitEvents();
		}
		
		void InitEvents()
		{
			if (btnGetAward != null)
			{
				for(int ie = 0, len = btnGetAward.Length; ie < len; ++ie)
				{
					// The loop variable is copied so each lambda captures its own slot. Array slot
					// N maps to award config id N+1, so slot 0 opens id 1.
					var Index = ie;
					if(btnGetAward[ie] != null)
						UIEventUtils.OnClick(btnGetAward[ie], () => OnClickBox(Index+1));
				}
			}
			
			if (awardItems != null)
			{
				for(int ie = 0, len = awardItems.Length; ie < len; ++ie)
				{
					var Index = ie;
					if (awardItems[ie] != null)
						UIEventUtils.OnClick(awardItems[ie], () => OnShowTip(Index+1));
				}
			}
			
			if (awardItemsGet!= null)
			{
				for(int ie = 0, len = awardItemsGet.Length; ie < len; ++ie)
				{
					var Index = ie;
					if (awardItemsGet[ie] != null)
						UIEventUtils.OnClick(awardItemsGet[ie], () => OnShowTipHasAwarded(Index+1));
				}
			}
		}
		
		void OnClickBox(int id)
		{
			var conf = Config.Get<ConfActivityPointAward>(id);
			DialogCreator.ShowAwardDialog(
				Locale.L(conf.desc) ,
				Locale.L(conf.name),			
				conf.bonuses,
				false,
				true,
				()=>
				{						
					taskMan.CommitActivityPointAwardGot(id);
				});
		}
		
		void OnShowTipHasAwarded(int id)
		{
			ConfActivityPointAward awardConf = Config.Get<ConfActivityPointAward>( id );
			if (awardConf != null)
			{
				DialogCreator.ShowAwardDialog( 
					Locale.L( awardConf.desc ) , 
					Locale.L( awardConf.name ), 
					awardConf.bonuses,
					true,
					false );
			}
		}
		
		void OnShowTip( int id )
		{
			ConfActivityPointAward awardConf = Config.Get<ConfActivityPointAward>( id );
			if ( awardConf != null )
			{
				DialogCreator.ShowAwardDialog( 
					Locale.L( awardConf.desc ) , 
					Locale.L( awardConf.name ), 
					awardConf.bonuses,
					false,
					false );
			}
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
			RefreshBarContent();
			RefreshAwardsContent();
		}
		void RefreshBarContent()
		{
			resetTimeLabel.SetLocalTextEx("ui.task.daily.header.reset.time");
			int currentPoint = Bean<RoleMan>.Instance.GetActivityPoint();
			int maxPoint = Config.roleconst.activity_point_max;
			// A maximum of zero or less is replaced by 1 so the division cannot fail. For example,
			// 30 points of 120 gives 0.25.
			float percent = (float)currentPoint/(maxPoint>0?maxPoint:1);
			pointSlider.SetSliderValueEx(percent);
			totalPointLabel.SetTextEx(currentPoint.ToString());
		} 
		
		void RefreshAwardsContent()
		{
			int currentPoint = Bean<RoleMan>.Instance.GetActivityPoint();
			int count = 0;
			int maxCount = Config.ReadFullDict<ConfActivityPointAward>().Count;
			// Walks config ids 1 to Count, which expects ids to run contiguously from 1. A missing
			// id is skipped and its slot is left as it was.
			for( ; count < maxCount; ++count )
			{
				ConfActivityPointAward awardConf = Config.Get<ConfActivityPointAward>(count + 1);
				if( awardConf == null ) continue;
				
				// Show text
				if( pointLabels != null && count < pointLabels.Length )
					pointLabels[count].SetTextEx( awardConf.activity_point );
				
				// If the tier is not yet reached, only the locked item is shown; the claim button
				// and the claimed marker are hidden.
				if( currentPoint < awardConf.activity_point )
				{
					if(awardItems != null && count < awardItems.Length)
						awardItems[count].SetActiveEx(true);

					if(awardItemsGet !=null && count < awardItemsGet.Length)
						awardItemsGet[count].SetActiveEx(false);

					if(btnGetAward != null && count < btnGetAward.Length)
						btnGetAward[count].SetActiveEx(false);
					
					continue;
				}
				
				// A reached tier shows either the claim button (not yet collected) or the claimed
				// item. Its point label is shown only after collection.
				bool alreadyGot = taskMan.HasActivityPointAwardGot( awardConf.id );
				if(awardItems != null && count < awardItems.Length)
					awardItems[count].SetActiveEx(!alreadyGot); 
				
				if(awardItemsGet != null && count < awardItemsGet.Length)
					awardItemsGet[count].SetActiveEx( alreadyGot );
				
				if(btnGetAward != null && count < btnGetAward.Length)
					btnGetAward[count].SetActiveEx( !alreadyGot );
				
				if(pointLabels != null && count < pointLabels.Length)
					((UIWidget)pointLabels[count]).SetActiveEx(alreadyGot);
				
			}
		}
    }
}
