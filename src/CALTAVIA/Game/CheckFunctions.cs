using System;
using System.Collections.Generic;
using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public static class CheckFunctions
    {
        public static bool CheckFactionDiamondGamblingPacket()
        {
            if(Bean<FactionGamblingMan>.Instance.DiamondPacketValidate())
            {
                if(Bean<SettingsMan>.Instance.dataSaveLocal.factionGamblingDiamondEndTime < Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime)
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.factionGamblingDiamondEndTime = Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime;
                    Bean<SettingsMan>.Instance.SaveLocal();

                    Bean<UIMan>.Instance.NavigateShow (new GUIFortuneTips.Cmd () 
                    {
                        index = 0,
                        tips = new ConfFortuneTipsConst.Tips[] {Config.factiondiamondgamblingconst.tip}
                    },
                      new UINodeEventListener()
                    {
                        onNodeFinish = OnEventFinish
                    },false);
                    return true;  
                }
            }
            return false;
        }
        private static void OnEventFinish(UINodeEvent evt)
        {
            Singleton<AutoPopTool>.Instance.SetCurrentStepFinish(AutoPopTool.CheckStepTypes.None);
        }

        public static bool CheckTriggerTutorialsOnShow()
        {
            return Bean<TutorialMan>.Instance.CheckTriggerTutorialForAutoPopTool();
            
        }

        
        public static bool CheckDelayGiftShow()
        {
            var checkList = Bean<ItemMan>.Instance.CheckDelayGiftData();
            
            if( checkList != null && checkList.Count  > 0)
            {
                for (int i = 0; i < checkList.Count; ++i) 
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.SetDelayGiftToLocal(checkList[i].Conf.id);
                }

                Bean<SettingsMan>.Instance.SaveLocal();
                Bean<ItemMan>.Instance.ShowGiftTip(checkList,()=>{OnEventFinish(null);});

                return true;
            }

            return false;
        }

        public static bool CheckChargeTimeLimitedGift()
        {
            if(Bean<SettingsMan>.Instance.dataSaveLocal == null)
                return false;
            var ret = Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "CanPopLimitedGiftWindow");
            if(ret != null && ret.Length > 1)
            {
                if((bool)ret[0])
                {
                    int id = (int)(double)ret[1];
                    if(id != 0)
                    {
                        if(!Bean<SettingsMan>.Instance.dataSaveLocal.GetTimeLimitedWindowPopedFlag(id))
                        {
                            Bean<SettingsMan>.Instance.dataSaveLocal.SetTimeLimitedWindowPopedFlag(id);
                            Bean<SettingsMan>.Instance.SaveLocal();
                            CmdUniversal cmd = new CmdUniversal(CmdID.CmdFortuneTimeLimitedCharge);
                            cmd.Set("id",id);
                            GUIMainTownMenu window = Bean<UIMan>.Instance.GetWindow<GUIMainTownMenu>(WindowID.WinMainTownMenu);
                            var targetBtn = window != null ? window.GetTimeLimitedChargeBtn(id) : null;
                            Bean<UIMan>.Instance.NavigateShow(cmd,new UINodeEventListener()
                            {
                                onNodeFinish = OnEventFinish
                            },false, targetBtn != null ? targetBtn.transform.position : new UnityEngine.Vector3());
                            return (bool)ret[0];
                        }
                    }
                    
                }
            }
            return false;
        }

        public static bool CheckChargeTimeLoginGift()
        {
            if(!AppConfig.functionswitchconst.show_logingift)
                return false;
            
            if(Bean<SettingsMan>.Instance.dataSaveLocal.GetLoginGiftShowStatus())
                return false;

            var ret = Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "CanPopLoginGiftWindow");
            int activity_id = -1;
            int reward_group = 0;
            if(ret != null && ret.Length > 2)
            {
                activity_id = (int)(double)ret[0];
                long recieveTime = (long)ret[1];
                reward_group = (int)(double)ret[2];
                recieveTime /= 1000;
                if (Bean<TimeMan>.Instance.BeginningOfDay(recieveTime) == Bean<TimeMan>.Instance.BeginningOfToday())
                {
                    return false;
                }
            }

            return Bean<GeneralGiftMan>.Instance.CheckLoginGifts(activity_id, reward_group, ()=>{OnEventFinish (null);});
            
        }

        public static bool CheckChargeBack()
        {
            
            if(Bean<SettingsMan>.Instance.dataSaveLocal != null && Bean<SettingsMan>.Instance.dataSaveLocal.chargeBack)
            {
                if( Bean<VIPMan>.Instance.GetVIPTotalExp()>0)
                {
                    int exp = Bean<VIPMan>.Instance.GetVIPTotalExp();
                    int diamond =(int)(exp * 10f * 1.5f);
                    string content = Locale.L("ui.create.role.charge.back",exp,diamond);
                    string btn = Locale.L("enter.mantenance.confirm");
                    DialogCreator.ShowYesMessageOverLockUI(content,btn,new UINodeEventListener()
                    {
                        onNodeFinish = OnEventFinish
                    });
                    Bean<SettingsMan>.Instance.dataSaveLocal.chargeBack = false;
                    Bean<SettingsMan>.Instance.SaveLocal();
                    return true;
                }
                Bean<SettingsMan>.Instance.dataSaveLocal.chargeBack = false;
                Bean<SettingsMan>.Instance.SaveLocal();
            }
            return false;
        }

        public static bool CheckSignInState()
        {
            return Bean<LuaMan>.Instance.CheckSignInState();
        }

        public static bool CheckForturnTips()
        {
            //一天执行一次
            int lastTimeTipsDays = Bean<SettingsMan>.Instance.dataSaveLocal.lastFortuneTipsDays;
            int curDays = TimeUtil.DaysInTimeSpan(Bean<TimeMan>.Instance.Now);
            if ( lastTimeTipsDays< curDays || lastTimeTipsDays == 0)
            {
                Bean<SettingsMan>.Instance.dataSaveLocal.lastFortuneTipsDays = curDays;
                Bean<SettingsMan>.Instance.SaveLocal();
                if (Config.fortunetipsconst.max_count > 0)
                {
                    var ids = Bean<LuaMan>.Instance.GetOpenedActivityIds();
                    using (var tempList = TempList<ConfFortuneTipsConst.Tips>.Alloc())
                    {
                        for (int i = 0; i < ids.Length; i++)
                        {
                            var tip = Config.fortunetipsconst.GetTipsById(ids[i]);
                            if (tip != null)
                            {
                                tempList.Add(tip);
                            }
                        }
						if( tempList.Count > 0)
						{
							tempList.Sort((a, b) => -a.priority.CompareTo(b.priority));
							if (tempList.Count > Config.fortunetipsconst.max_count)
							{
								tempList.RemoveRange(Config.fortunetipsconst.max_count, tempList.Count - Config.fortunetipsconst.max_count);
							}

                            //显示福利界面
                            Bean<UIMan>.Instance.NavigateShow (new GUIFortuneTips.Cmd () 
                                                               {
                                index = 0,
                                tips = tempList.ToArray()
                            },
                            new UINodeEventListener()
                            {
                                onNodeFinish = OnEventFinish
                            },false);
                            return true;
							                            
						}
                        
                    }
                }
            }
            return false;
        }
        public static bool CheckEidolonAdvent()
        {
            bool ret =  EidolonUITool.ShouldShowEidolonAdventInMainTown();
            if(ret)
            {
                
                EidolonUITool.ShowEidolonAdventInMainTown(new UINodeEventListener () 
                {
                    onNodeFinish = OnEventFinish
                });
               
            }
            return ret;
        }

        public static bool CheckThreeDTouch()
        {
            bool result = false;
            
#if UNITY_IOS
            int type = Bean<SDKMan>.Instance.GetQuickActionType();
            if ((type < 0))
                return false;
            
            if (!Bean<TutorialMan>.Instance.HasForceTutorialGoing() && Config.touchmenus != null && Config.touchmenus.Length > type)
            {
                ConfTouchMenu info = Config.touchmenus[type];
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(info.module))
                {
                    JumpTool.OpenModule (info.module, 0);
                    result = true;
                }
                else
                {
                    Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(info.module);
                }
            }
            Bean<SDKMan>.Instance.ResetQuickActionType();
#endif
            
            return result;
        }

        public static bool CheckModuleOpen()
        {
            if(Bean<ModuleMan>.Instance.IsModuleOpenShowing)
                return true;
            
            List<ModuleName> newModules = Bean<ModuleMan>.Instance.NewOpenedModules();
            if(newModules == null || newModules.Count == 0)
                return false;

            List<ModuleName> newModulesWillShow = newModules.FindAll(o =>
                                                                     {
                                                                         var modConf = Config.Get_E<ModuleName, ConfAccess>(o, false);
                                                                         return modConf != null && modConf.will_show;
                                                                     });
            if(newModulesWillShow.Count == 0)
                return false;

            GUIModuleMenu mainTownMenu = null; 
            if(Bean<HomeLandSceneMan>.Instance.IsInHomeLand())
            {
                mainTownMenu = Bean<UIMan>.Instance.GetWindow<GUIHomeLandMenu>(WindowID.WinHomeLandMain);  
            }
            else
            {
                mainTownMenu = Bean<UIMan>.Instance.GetWindow<GUIMainTownMenu>(WindowID.WinMainTownMenu);  
            }
           
            GUIMainTownModuleInfo.Cmd showInfo = Bean<UIMan>.Instance.GetCmd<GUIMainTownModuleInfo.Cmd>(CmdID.CmdMainTownModuleInfo);
            if(showInfo != null && mainTownMenu != null && mainTownMenu.IsVisible)
            {
                Bean<UIMan>.Instance.UpdateCmd<GUIMainTownMenu.Cmd>(CmdID.CmdMainTownMenu, cmd =>
                        cmd.transparentModules = newModulesWillShow);
                Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIMainTownModuleInfo.Cmd>(
                new GUIMainTownModuleInfo.Cmd(),(GUIMainTownModuleInfo.Cmd cmd) =>
                {
                    cmd.SetNewModulesCount(newModulesWillShow.Count);
                    cmd.SetShowFinished(OnModuleOpenShowFinished);
                    for(int i=0;i<newModulesWillShow.Count;i++)
                    {
                        cmd.ShowModuleIcon(newModulesWillShow[i],mainTownMenu.GetFlyEndUIPos(newModulesWillShow[i]));
                    }
                },null,false);
            
                return true;
            }

            return false;
        }

        static void OnModuleOpenShowFinished()
        {
            Bean<UIMan>.Instance.UpdateCmd<GUIMainTownMenu.Cmd>(CmdID.CmdMainTownMenu, cmd =>
                                                                cmd.transparentModules = null);

            Singleton<AutoPopTool>.Instance.SetCurrentStepFinish(AutoPopTool.CheckStepTypes.None);
        }
    }
}
