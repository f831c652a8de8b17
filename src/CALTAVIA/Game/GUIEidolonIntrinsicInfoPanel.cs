/*
 * Builds the scrolling info list for one eidolon by filling a fixed set of caption and content row
 * objects and arranging them into an ordered list that the layout renders. Setup refreshes the
 * attribute, intro, active-skill and passive-skill rows from the eidolon and rebuilds the list. It
 * then hands the list to infoList through the provider, relayouts, refits the collider and scrolls
 * to the top unless the same eidolon was shown last. The row objects are created once in the
 * constructor and reused on every call, so a rebuild only changes their fields. OnHide forgets the
 * last eidolon, so the next Setup scrolls back to the top.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonIntrinsicInfoPanel : CALTAVIA.Unity.GUIView
    {
        #region Components
        [SerializeField] private UIPanel            clippingPanel;
        [SerializeField] private UIScrollView       scrollView;
        [SerializeField] private CALTAVIA.Unity.VerticalDataSetLayout   infoList;
        [SerializeField] private GUIEidolonVerticalLayoutBoxColliderDrifter colliderFitter;

        /// <summary>
        /// Ordered rows fed to the provider; it is cleared and refilled on every Setup, so it only
        /// ever holds the reused row objects below.
        /// </summary>
        private List<object>                                dataList;
        private CALTAVIA.Unity.ListProvider                       provider;

                
        #endregion

        /// <summary>
        /// Each section's row objects are allocated once and changed in place; the same instances
        /// are re-added to dataList on each rebuild.
        /// </summary>
        private EidolonIntrinsicInfoListCaptionData attrCaptionData;
        private EidolonIntrinsicInfoListAttrData    attrData;

        private EidolonIntrinsicInfoListCaptionData activeSkillCaptionData;
        private EidolonIntrinsicInfoListSkillData   activeSkillData;

        private EidolonIntrinsicInfoListCaptionData passiveSkillCaptionData;
        private EidolonIntrinsicInfoListSkillData   passiveSkillData;
        
        private EidolonIntrinsicInfoListCaptionData introCaptionData;
        private EidolonIntrinsicInfoListIntroData   introData;
        
        /// <summary>
        /// Placeholder row shown in the passive-skill section when the eidolon has no Couple.
        /// </summary>
        private EidolonIntrinsicInfoListVacantSkillData vacantSkillData;

        /// <summary>
        /// Eidolon passed to the previous Setup, compared by reference to tell a refresh of the
        /// same eidolon from a switch to another one.
        /// </summary>
        private DataEidolon                         lastShown;
     
        
        public GUIEidolonIntrinsicInfoPanel()
        {
            dataList    = new List<object>();
            provider    = new CALTAVIA.Unity.ListProvider();

            attrCaptionData     = new EidolonIntrinsicInfoListCaptionData();
            attrData            = new EidolonIntrinsicInfoListAttrData();

            activeSkillCaptionData  = new EidolonIntrinsicInfoListCaptionData();
            activeSkillData         = new EidolonIntrinsicInfoListSkillData();

            passiveSkillCaptionData     = new EidolonIntrinsicInfoListCaptionData();
            passiveSkillData            = new EidolonIntrinsicInfoListSkillData();

            introCaptionData    = new EidolonIntrinsicInfoListCaptionData();
            introData           = new EidolonIntrinsicInfoListIntroData();

            vacantSkillData     = new EidolonIntrinsicInfoListVacantSkillData();

            // Caption texts are fixed per section, so they are assigned once here rather than on
            // each Setup.
            attrCaptionData.Caption                 = EidolonStrings.InfoListCaptionAttr;
            activeSkillCaptionData.Caption          = EidolonStrings.InfoListCaptionActiveSkill;
            passiveSkillCaptionData.Caption         = EidolonStrings.InfoListCaptionPassiveSkill;
            introCaptionData.Caption                = EidolonStrings.InfoListCaptionIntro;
        }

        /// <summary>
        /// Dropping lastShown makes the next Setup treat even the same eidolon as new and scroll to
        /// the top.
        /// </summary>
        public void OnHide()
        {
            lastShown = null;
        }

        public void Setup(DataEidolon eidolon)
        {
            bool isRepeat = false;
            if (eidolon == null)
            {
                Clear();
            }
            else
            {
                // isRepeat is true only when the very same instance is shown again; in that case
                // the scroll position is kept.
                isRepeat    = ReferenceEquals(eidolon, lastShown);
                lastShown   = eidolon;
                SetAttrData(eidolon);
                SetIntroData(eidolon);
                SetActiveSkillData(eidolon);
                SetPassiveSkillData(eidolon);

                // Row order is attribute caption and data, active-skill caption and data, the
                // optional passive section, then intro caption and data, giving six or eight rows.
                dataList.Clear();
                dataList.Add(attrCaptionData);
                dataList.Add(attrData);
                dataList.Add(activeSkillCaptionData);
                dataList.Add(activeSkillData);
                // When the module flag masks couples, the passive-skill caption and row are left
                // out entirely; otherwise the section always appears, with either the skill row or
                // the vacant placeholder.
                if(!Bean<ModuleMan>.Instance.EidolonCoupleIsMask)
                {
                    dataList.Add(passiveSkillCaptionData);
                    if(eidolon.Couple != null)
                    {
                        dataList.Add(passiveSkillData);
                    }
                    else
                    {
                        dataList.Add(vacantSkillData);
                    }
                }
                dataList.Add(introCaptionData);
                dataList.Add(introData);

                // The provider is reset with the new list before SetData and Relayout, because the
                // layout reads its rows through it.
                provider.Set(dataList);
                infoList.SetData(provider);
                infoList.Relayout();
                
                // Collider fitting runs after Relayout so it measures the new row sizes; it is
                // skipped when no fitter is assigned.
                if(colliderFitter != null)
                {
                    colliderFitter.FitBoxCollider();
                }

                if(!isRepeat)
                {
                    ScrollToTop();
                }
            }
        }

        /// <summary>
        /// Empties the list and pushes the empty provider to the layout; lastShown is left as it
        /// is.
        /// </summary>
        public void Clear()
        {
            dataList.Clear();
            provider.Set(dataList);
            infoList.SetData(provider);
        }
        #region Data Setting
        /// <summary>
        /// A null eidolon leaves the row not activated and with no attribute packs.
        /// </summary>
        private void SetAttrData(DataEidolon eidolon)
        {
            bool                        activated   = false;
            ConfCommonAttrSetPack[]     summonsBuff = null;

            if(eidolon != null)
            {
                activated               = eidolon.Unlocked;
                summonsBuff             = eidolon.SummonsAttributeBuff;
            }

            attrData.Activated          = activated;
            attrData.AttrPacks          = summonsBuff;
        }

        private void SetIntroData(DataEidolon eidolon)
        {
            string      introduction    = string.Empty;
            if(eidolon != null)
            {
                introduction    = eidolon.Desc;
            }

            introData.Intro             = introduction;
        }

        /// <summary>
        /// Looks up the summon skill through the eidolon's config. With no eidolon or config, the
        /// id stays 0, the config lookup still runs with id 0, and the name stays empty. The
        /// description always comes from HeroUtils.GetSkillDesc with level argument 1 for that id.
        /// The row's On flag mirrors whether the eidolon is unlocked.
        /// </summary>
        public void SetActiveSkillData(DataEidolon eidolon)
        {
            ConfEidolon         conf            = null;
            ConfSkill           summondSkill    = null;
            int                 summondSkillId  = 0;
            bool                activated       = false;
            string              name            = string.Empty;
            string              desc            = string.Empty;
            
            if(eidolon != null)
            {
                activated                   = eidolon.Unlocked;
                conf                        = eidolon.Conf;
            }
            
            if(conf != null)
            {
                summondSkillId              = conf.summon_skill_id;
            }
                
            summondSkill                    = Config.Get<ConfSkill>(summondSkillId, true);
            if(summondSkill != null)
            {
                name                        = summondSkill.Name;
            }

            desc                            = HeroUtils.GetSkillDesc(summondSkillId, Bean<EidolonMan>.Instance, 1, false);
            
            activeSkillData.On              = activated;
            activeSkillData.Name            = name;
            activeSkillData.Desc            = desc;
        }
        
        /// <summary>
        /// Describes the current couple skill if there is one, otherwise the next one; inactivity
        /// is true only when a current skill exists. Not unlocked or no current skill gives the
        /// ungained text with the required couple level. Unlocked with a current skill but not
        /// Active gives the inactive text; otherwise the normal text is used. Example: unlocked, no
        /// current skill, next skill needs level 3 gives SkillDescUnGained filled with the
        /// description and 3, and On is false.
        /// </summary>
        public void SetPassiveSkillData(DataEidolon eidolon)
        {
            DataEidolonCoupleSkill  skill       = null;
            ConfSkill               confSkill   = null;
            int                     skillId     = 0;
            int                     levelReq    = 0;
            bool                    gained      = false;
            bool                    activated   = false;
            bool                    inactivity  = false;
            bool                    showLevelReq = false;
            string                  format      = string.Empty;
            string                  name        = string.Empty;
            string                  desc        = string.Empty;

            if(eidolon != null)
            {
                gained          = eidolon.Unlocked;
                activated       = eidolon.Active;
                skill           = eidolon.CurrentCoupleSkill;
                if(skill != null)
                {
                    inactivity  = true;
                }
                else
                {
                    skill       = eidolon.NextCoupleSkill;
                    inactivity  = false;
                }
            }
            
            if(skill != null)
            {
                skillId         = skill.SkillId;
                levelReq        = skill.CoupleLevelRequired;
            }

            confSkill           = Config.Get<ConfSkill>(skillId, skillId != 0);
            if(confSkill != null)
            {
                name            = confSkill.Name;
                desc            = confSkill.Description;
            }

            if(!gained || !inactivity)
            {
                format          = EidolonStrings.SkillDescUnGained;
                showLevelReq    = true;
            }
            else if(!activated)
            {
                format          = EidolonStrings.SkillDescInactive;
            }
            else
            {
                format          = EidolonStrings.SkillDescNormal;
            }

            // Only the ungained format takes a second placeholder for the required level; the
            // other formats get the description alone.
            if(showLevelReq)
            {
                desc            = StringConstants.Format(format, desc, levelReq);
            }
            else
            {
                desc            = StringConstants.Format(format, desc);
            }
            
            passiveSkillData.On     = gained && inactivity;
            passiveSkillData.Name   = name;
            passiveSkillData.Desc   = desc;
        }
        #endregion


        /// <summary>
        /// Skipped while the panel is inactive in the hierarchy or when either scroll component is
        /// missing.
        /// </summary>
        private void ScrollToTop()
        {
            if(!gameObject.activeInHierarchy)
            {
                return;
            }

            if(clippingPanel == null || scrollView == null)
            {
                return;
            }
            
            // Stopping the spring first keeps a running spring animation from moving the view
            // after the jump; MoveRelative then shifts the view by the panel's current clip
            // offset.
            scrollView.DisableSpring();
            scrollView.MoveRelative(clippingPanel.clipOffset);
        }
    }
}
