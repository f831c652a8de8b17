/*
 * Drives the level panel for one eidolon: the attribute preview, the star map, the activation cost
 * and the activate button, which summons a locked eidolon or upgrades an unlocked one. Setup
 * refreshes the child views and switches the button between a single-click handler for locked
 * eidolons and a hold-to-repeat long-press handler for unlocked ones. Presses are gated by a set
 * of lock flags: Anim from outside callers, Effect while the star map plays its map effect, and
 * Net from sending a request until its result. While any lock is set, a click does nothing but
 * resume the long press. Start runs lazily from Setup as well as from Unity, guarded by started.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonLevelInfoPanel : GUIView
    {
        #region Text Placeholder
        private const string AlreadyMaxLevelText    = "ui.eidolon.message.already_max_level";
        private const string ButtonTextActivate     = "ui.eidolon.label.activate";
        private const string ButtonTextSummon       = "ui.eidolon.label.summon";        
        #endregion

        #region Components

        [SerializeField] private GUIEidolonAttrPack attrPack;
        [SerializeField] private GUIEidolonStarMap starMap;
        [SerializeField] private GUIEidolonActivationCost activationCost;

        [SerializeField] private UILabel    labelActivate;
        [SerializeField] private Collider   buttonActivate;

        [SerializeField] private GameObject goActivate;
        [SerializeField] private GameObject goLocked;
        [SerializeField] private GameObject goMaxLevel;

        #endregion

        /// <summary>
        /// Eidolon from the last non-null Setup; the button handler and the parameterless
        /// RefreshAttrs act on it.
        /// </summary>
        private DataEidolon currentlyDisplaying;

        #region Lock & Callback


        /// <summary>
        /// Records which handler set is wired to the activate button, so Setup only rewires it when
        /// the mode changes.
        /// </summary>
        private enum ButtonFunction
        {
            Neither,
            Click,
            Press,
        }
        
        private ButtonFunction      buttonFunction;

        /// <summary>
        /// Bit flags, so several locks can be held at once; the button acts only when all of them
        /// are clear.
        /// </summary>
        [Flags]
        private enum ButtonLock
        {
            None            = 0,
            Anim            = 1,
            Effect          = 2,
            Net             = 4,
        }

        private ButtonLock          buttonLock;
        
        #endregion


        public GUIEidolonAttrPack AttrPacks
        {
            get { return attrPack; }
        }

        
        private bool started;
        private void Start()
        {
            // Setup calls Start itself, so this guard prevents subscribing to the star map events
            // a second time when Unity later calls it.
            if (started) return;

            started         = true;
            buttonLock      = ButtonLock.None;
            buttonFunction  = ButtonFunction.Neither;

            if(starMap != null)
            {
                starMap.MapEffectStart      += OnStarMapEffectStart;
                starMap.MapEffectStop       += OnStarMapEffectStop;
            }
        }

        #region External API
        public void OnShow()
        {
            if (starMap != null)
            {
                starMap.OnShow();
            }
        }

        public void OnHide()
        {
            if (starMap != null)
            {
                starMap.OnHide();
            }
        }
        
        /// <summary>
        /// The Net lock taken when the request was sent is released here, once the unlock or
        /// upgrade result is delivered.
        /// </summary>
        public void OnEidolonUnlocked(DataEidolon eidolon)
        {
            ReleaseButtonLock(ButtonLock.Net);
        }

        public void OnEidolonUpgrade(DataEidolon eidolon)
        {
            ReleaseButtonLock(ButtonLock.Net);
        }
        
        /// <summary>
        /// Uses the last shown eidolon; the private overload dereferences it, so Setup must have
        /// run with a non-null eidolon first.
        /// </summary>
        public void RefreshAttrs()
        {
            RefreshAttrs(currentlyDisplaying);
        }

        /// <summary>
        /// Passing false for refreshAttrs leaves the attribute preview untouched while everything
        /// else is refreshed.
        /// </summary>
        public void Setup(DataEidolon eidolon, bool refreshAttrs = true)
        {
            Start();
            
            if (eidolon == null)
            {
                Clear();
            }
            else
            {
                currentlyDisplaying    = eidolon;
                
                if(refreshAttrs)
                {
                    RefreshAttrs(eidolon);
                }

                if(starMap != null)
                {
                    starMap.Setup(eidolon);
                }
                
                if(activationCost != null)
                {
                    activationCost.Setup(eidolon);
                }
                
                SetupButtonActivate(eidolon);
                // The lock badge shows only when the eidolon is neither unlocked nor currently
                // unlockable.
                goLocked.SetActiveEx(!eidolon.Unlocked && !eidolon.CanUnlock);
                goMaxLevel.SetActiveEx(eidolon.IsLevelMax);

                // Locked eidolons use a single click to summon, and unlocked ones use
                // hold-to-repeat to upgrade. If the button is already in press mode, the long
                // press is resumed instead of rewired.
                if(!eidolon.Unlocked)
                {
                    if(buttonFunction != ButtonFunction.Click)
                    {
                        AdoptClick();
                    }
                }
                else
                {
                    if(buttonFunction != ButtonFunction.Press)
                    {
                        AdoptLongPress();
                    }
                    else
                    {
                        ResumeLongPress();
                    }
                }
            }
        }

        public void Clear()
        {
            if (attrPack != null)
                attrPack.Clear();
        }
        
        public void ApplyAnimButtonLock()
        {
            ApplyButtonLock(ButtonLock.Anim);
        }

        public void ReleaseAnimButtonLock()
        {
            ReleaseButtonLock(ButtonLock.Anim);
        }

        public GameObject GetLevelUpButton()
        {
            return buttonActivate != null ? buttonActivate.gameObject : null;
        }
        #endregion
        #region Button Callback

        private void OnStarMapEffectStart()
        {
            ApplyButtonLock(ButtonLock.Effect);
        }
        
        private void OnStarMapEffectStop()
        {
            ReleaseButtonLock(ButtonLock.Effect);
        }

        private void OnPressButtonActivate()
        {
            // Suppresses the normal click for this touch, so the press does not also fire a click.
            UICamera.currentTouch.clickNotification    = UICamera.ClickNotification.None;
            
            if(buttonActivate != null)
            {
                // While the button is held, LongPressTool calls OnClickButtonActivate; the
                // registration is removed on release.
                LongPressTool.Register(buttonActivate.gameObject, OnClickButtonActivate, int.MaxValue);
            }
        }

        private void OnReleaseButtonActivate()
        {
            if(buttonActivate != null)
            {
                LongPressTool.Unregister(buttonActivate.gameObject);
            }
        }

        /// <summary>
        /// Checks in order: any lock set (resume the long press and stop), nothing displayed, then
        /// already at max level (error message). An unlocked eidolon is upgraded only if its
        /// activation costs and conditions pass; a locked one is summoned directly. The Net lock is
        /// set before the request, so repeated long-press calls are blocked until the result
        /// returns.
        /// </summary>
        private void OnClickButtonActivate()
        {
            NetworkTask task = null;

            if(buttonLock != 0)
            {
                ResumeLongPress();
                return;
            }
            
            if(currentlyDisplaying == null)
            {
                return;
            }
            
            if(currentlyDisplaying.IsLevelMax)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L(AlreadyMaxLevelText));
                return;
            }
            
            GUIEidolon.ClearFlyAttrsAnim();

            if(currentlyDisplaying.Unlocked)
            {
                if(CostOrConditionCheckTool.CheckCostAndCondition(currentlyDisplaying.ActivationCosts, true, 1))
                {
                    ApplyButtonLock(ButtonLock.Net);
                    task = Bean<EidolonMan>.Instance.Upgrade(currentlyDisplaying);
                }
                else
                {
                    return;
                }
            }
            else
            {
                ApplyButtonLock(ButtonLock.Net);
                task = Bean<EidolonMan>.Instance.Summon(currentlyDisplaying);
            }

            if(task != null)
            {
                // When the task finishes, ReleaseNetButtonLock clears Net only if the task was not
                // accepted; for accepted tasks, OnEidolonUnlocked or OnEidolonUpgrade clears it.
                task.OnFinish(ReleaseNetButtonLock);
            }
        }
        #endregion

        /// <summary>
        /// Shows the current totals alongside the totals merged with the next step's packs.
        /// </summary>
        private void RefreshAttrs(DataEidolon eidolon)
        {
            ConfCommonAttrSetPack[] total           = eidolon.TotalActivatedSetPacks;    
            ConfCommonAttrSetPack[] nextTotal       = eidolon.NextSetPacks;

            ConfCommonAttrSetPack[] mergedTotal     = AttributesTool.MergeAttrPacks(total, nextTotal);

            attrPack.Setup(total, mergedTotal);
        }
        
        /// <summary>
        /// Unregisters the long press only when coming from press mode; both adopt methods
        /// dereference buttonActivate without a check, so it must be assigned.
        /// </summary>
        private void AdoptClick()
        {
            if(buttonFunction == ButtonFunction.Press && buttonActivate != null)
            {
                LongPressTool.Unregister(buttonActivate.gameObject);    
            }
            
            
            ClearUiEvents();
            buttonActivate.OnClick(OnClickButtonActivate);
            buttonFunction = ButtonFunction.Click;
        }

        private void AdoptLongPress()
        {
            ClearUiEvents();
            buttonActivate.gameObject.OnPress(OnPressButtonActivate);
            buttonActivate.gameObject.OnRelease(OnReleaseButtonActivate);
            buttonFunction = ButtonFunction.Press;
        }        

        private void ClearUiEvents()
        {
            buttonActivate.ResetOnClick();
            buttonActivate.ResetOnPress();
        }

        private void ResumeLongPress()
        {
            if(buttonFunction == ButtonFunction.Press && buttonActivate != null)
            {
                LongPressTool.EnableExecute(buttonActivate.gameObject, true);
            }
        }

        #region Button Locks
        
        private void ReleaseNetButtonLock(NetworkTask t)
        {
            if(t == null || t.IsAccpeted)
            {
                return;
            }
            
            ReleaseButtonLock(ButtonLock.Net);
        }

        private void ApplyButtonLock(ButtonLock buttonLock)
        {
            // Example: setting Net while Effect is held gives Effect|Net = 6; releasing Effect
            // leaves 4, so the button is still locked.
            this.buttonLock |= buttonLock;
        }

        private void ReleaseButtonLock(ButtonLock buttonLock)
        {
            this.buttonLock &= ~buttonLock;
        }
        #endregion


        /// <summary>
        /// Unlocked: shows the button labelled activate unless the eidolon is at max level. Locked
        /// but unlockable: shows it labelled summon. Otherwise: hides it.
        /// </summary>
        private void SetupButtonActivate(DataEidolon eidolon)
        {
            if(eidolon == null)
            {
                goActivate.SetActiveEx(false);
            }
            else
            {
                if(eidolon.Unlocked)
                {
                    goActivate.SetActiveEx(!eidolon.IsLevelMax);
                    labelActivate.SetTextEx(Locale.L(ButtonTextActivate));
                }
                else if(eidolon.CanUnlock)
                {
                    goActivate.SetActiveEx(true);
                    labelActivate.SetTextEx(Locale.L(ButtonTextSummon));
                }
                else
                {
                    goActivate.SetActiveEx(false);
                }
            }
        }
    }
}
