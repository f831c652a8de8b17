/*
 * An invitation window. Its command carries a DataFactionInvite, and OnRefresh fills in the
 * inviter and faction details from it, blanking any part that is missing. The invited faction is
 * remembered in currentlyDisplaying, which is reset on each show. Accept and Refuse reply for that
 * faction only after checks: accepting also checks for a penalty and whether the player already
 * has a faction, and both check that the faction module is unlocked. Only a reply that is actually
 * committed closes the window.
 */
using System.Text; 
using CALTAVIA.Unity; 
using UnityEngine; 
 
namespace CALTAVIA.Game 
{
    public class GUIFactionInvitation : GUIWindow
    {
        // Auto generated C# commands

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdFactionInvitation)
            {
                
            }

            /// <summary>
            /// Set by whoever opens the window; when it is null the inviter and faction parts are
            /// blanked.
            /// </summary>
            public DataFactionInvite Data
            {
                get;
                set;
            }
        }

        // Auto generated C# fields

        [SerializeField] 
        private UILabel labelInvitor;
        
        [SerializeField] 
        private UILabel labelFaction;
        
        [SerializeField] 
        private UILabel labelInvitorName;
        
        [SerializeField] 
        private UILabel labelInvitorFightPower;
        
        [SerializeField] 
        private UILabel labelFactioName;
        
        [SerializeField] 
        private UILabel labelLevel;
        
        [SerializeField] 
        private UILabel labelMemberCount;
        
        [SerializeField] 
        private UILabel labelRanking;
        
        [SerializeField] 
        private UIUnifiedIcon iconInvitor;
        
        [SerializeField] 
        private Collider buttonClose;
        
        [SerializeField] 
        private Collider buttonAccept;
        
        [SerializeField] 
        private Collider buttonRefuse;
        
        /// <summary>
        /// The faction of the invitation on screen; Reply sends its Alias. While it is null, no
        /// reply is sent.
        /// </summary>
        private DataFaction currentlyDisplaying;
        
        protected override void OnInit()
        {
            base.OnInit();
            
            RegisterInternalEvents();
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Cleared on every show, so a reply can't go to the faction of an earlier invitation
            // when the new command has no data.
            currentlyDisplaying = null;
        }
        
        protected override void OnRefresh()
        {
            base.OnRefresh();
            
            Setup();
        }

        private void RegisterInternalEvents()
        {
            UIEventUtils.OnClick(buttonClose, OnClickButtonClose);
            UIEventUtils.OnClick(buttonAccept, OnClickButtonAccept);
            UIEventUtils.OnClick(buttonRefuse, OnClickButtonRefuse);
        }

        private void OnClickButtonClose()
        {
            Finish();
        }

        private void OnClickButtonAccept()
        {
            // Only acceptance checks for a penalty; refusing goes straight to Reply.
            if (Bean<LocalUserFactionMan>.Instance.CheckPenaltyInEffect(true))
            {
                return;
            }
            
            Reply(true);
        }
        
        private void OnClickButtonRefuse()
        {
            Reply(false);
        }

        private void Setup()
        {
            Cmd cmd = GetCmd<Cmd>();
            
            // Without a command, every label is blanked and currentlyDisplaying stays null from
            // OnShow.
            if (null == cmd)
            {
                Clear();
                return;
            }
            
            // Empty defaults let the formats still render, with blank names, when the invite or
            // its faction is missing.
            string invitorName = string.Empty;
            string factionName = string.Empty;

            DataFactionInvite invitor = cmd.Data;
            DataFaction faction = null;
            
            if (null != invitor)
            {
                invitorName = invitor.inviterName;
                faction = invitor.faction;

                // Assigned even when the invite's faction is null, which leaves Reply disabled.
                currentlyDisplaying = faction;
            }

            if (null != faction)
            {
                factionName = faction.Name;
            }

            string format = null;

            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            
            // Setup invitor text

            format = FactionStrings.Invitation.InvitorName;
            sb.AppendFormat(format, invitorName);
            labelInvitor.SetTextEx(sb.ToString());
            
            // Setup faction text

            sb.Length = 0;
            
            format = FactionStrings.Invitation.FactionName;
            sb.AppendFormat(format, factionName);
            labelFaction.SetTextEx(sb.ToString());
            
            ObjectPool<StringBuilder>.Dealloc(sb);
            
            // Setup invitor data

            SetupInvitor(invitor);
            
            // Setup faction data
            
            SetupFaction(faction);
        }
        
        /// <summary>
        /// Takes the base DataInvite type and reads only inviter fields, so it works with the
        /// DataFactionInvite passed by Setup.
        /// </summary>
        private void SetupInvitor(DataInvite invitor)
        {
            if (null == invitor)
            {
                ClearInvitor();
                return;
            }
            
            labelInvitorName.SetTextEx(invitor.inviterName);
            
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();

            sb.Length = 0;
            
            string fmt = FactionStrings.Invitation.InvitorFightPower;
            
            sb.AppendFormat(fmt, invitor.inviterFightPower);
            
            labelInvitorFightPower.SetTextEx(sb.ToString());
            
            ObjectPool<StringBuilder>.Dealloc(sb);
            
            if (null != iconInvitor)
            {
                iconInvitor.Params.HasVipFrame = true;
                // The portrait is built from the inviter's career, face, hair, star and VIP
                // fields, with the VIP frame enabled before Show.
                iconInvitor
                    .SetSpriteFilterFlag(SpriteType._MainCharacterView_)
                    .Show(new HeroIconViewData()
                    {
                        heroId = invitor.inviterCareerId,
                        faceId = invitor.inviterFaceId,
                        hairId = invitor.inviterHairId,
                        hairColorId = invitor.inviterHairColor,
                        isMain = true,
                        upStar = invitor.inviterMainHeroUpStar,
                        vipLevel = invitor.viplevel,
                    });
            }
        }

        private void SetupFaction(DataFaction faction)
        {
            if (null == faction)
            {
                ClearFaction();
                return;
            }

            labelFactioName.SetTextEx(faction.Name);
            labelLevel.SetTextEx(faction.Level);
            labelRanking.SetTextEx(faction.Ranking);
            
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();

            sb.Length = 0;
            
            string fmt = FactionStrings.Invitation.MemberCount;

            // The format receives the current member count and then the maximum, in that order.
            sb.AppendFormat(fmt, faction.CurrentMemberCount, faction.MaxMemberCount);

            labelMemberCount.SetTextEx(sb.ToString());
            
            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        /// <summary>
        /// Blanks all text and the portrait; used when there is no command to show.
        /// </summary>
        private void Clear()
        {
            labelInvitor.SetTextEx(string.Empty);
            labelFaction.SetTextEx(string.Empty);
            
            ClearInvitor();
            ClearFaction();
        }

        private void ClearInvitor()
        {
            labelInvitorName.SetTextEx(string.Empty);
            labelInvitorFightPower.SetTextEx(string.Empty);

            if (null != iconInvitor)
            {
                iconInvitor.Clear();
            }
        }

        private void ClearFaction()
        {
            labelFactioName.SetTextEx(string.Empty);
            labelLevel.SetTextEx(string.Empty);
            labelMemberCount.SetTextEx(string.Empty);
            labelRanking.SetTextEx(string.Empty);
        }

        private void Reply(bool agreed)
        {
            if (null == currentlyDisplaying)
            {
                return;
            }
            
            // Local vars

            int factionAlias = currentlyDisplaying.Alias;
            
            // Proceeding to replying

            ModuleMan moduleMan = Bean<ModuleMan>.Instance;

            // While the module is locked, nothing is sent either way and the window stays open.
            if (!moduleMan.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION))
            {
                // Faction module is still locked though the invitation window is showing up.
                if(agreed)
                {
                    // Tell the player with a notification that the faction module is not opened yet.
                    moduleMan.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FACTION);
                }
                return;
            }

            // Faction module is already open in main interface

            // Notify user with a Short Tip with a prompt text if:
            //  1)  the player has agreed to the invitation 
            //  2)  and meanwhile the player is already belonging to a faction.
            if(agreed && Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                if(factionAlias == Bean<LocalUserFactionMan>.Instance.MyFaction.Alias)
                {
                    // This player is already a member of the Faction that has invited him/her
                    UIUtils.ShowSystemErrorMessage(FactionStrings.Invitation.AlreadyMemberOfInvitingFaction);
                }
                else
                {
                    // This player has already had his/her Faction. 
                    UIUtils.ShowSystemErrorMessage(FactionStrings.Invitation.AlreadyMemberOfFaction);
                }
                
                // Returning
                return;
            }

            // Commit to the Faction code service
            Bean<FactionMan>.Instance.CommitReplyInvitation(factionAlias, agreed);

            // Close this window
            Finish();
        }
    }
}
