/*
 * Drives the tower scene: a main animator with its camera, three chapter balls, a separate last
 * ball and a bonus effect. An owner preloads and clones it with PreloadBeforeShow and LoadModel.
 * It then registers a callback with SetClickCallback and supplies states through SetQueue or
 * SetSingleItemQueue. Each frame Update enters the next queued state once the current state's
 * duration has passed. EnterState applies that state's animator bools, object visibility and owner
 * callbacks. DoClickEventCheck reports ball clicks only in the two waiting loop states.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class TowerModelControler : MonoBehaviour
    {
        #region Common Declaration
        /// <summary>
        /// PreloadBeforeShow queues the load of this bundle and LoadModel clones it, so both go
        /// through this one name.
        /// </summary>
        public const string BundleName = "ui_tower_gfx";
        #endregion

        #region Main Animator Public Declaration
        public Animator mainAnimator;
        #endregion

        #region Item Animator Public Declaration
        /// <summary>
        /// Indexed 0 to 2 in parallel with chapterIconItemArray, chapterLockedItemArray and
        /// ballAnimatorArray. UpdateUIBallShow requires exactly BallCount entries in this array and
        /// the next two.
        /// </summary>
        public TowerItemClickAvailableBall[] ballGameObjectArray;
        public GameObject[] chapterIconItemArray;
        public GameObject[] chapterLockedItemArray;
        public Animator[] ballAnimatorArray;
        /// <summary>
        /// The last ball is shown alone when the chapter group has one entry. Its own icon, locked
        /// object and animator stand in for array slots, so its states touch these fields directly.
        /// </summary>
        public TowerItemClickAvailableBall lastBallItem;
        public GameObject lastBallIconGo;
        public GameObject lastBallLockedGo;
        public Animator lastBallAnimator;
        public Animator bonuAnimator;
        #endregion
        
        #region Main Animator Public Parameter
        /// <summary>
        /// Camera used for the ball raycasts. Entering some states overwrites its local position
        /// and rotation with the into or loop anchor.
        /// </summary>
        public Camera modelCamera;
        public Transform mainModelCameraIntoAnimTrans;
        public Transform mainModelCameraLoopAnimTrans;
        #endregion

        #region Main Animator Public Event
        /// <summary>
        /// These strings must match the bool parameters of the main animator controller. Reset also
        /// uses the into and loop names as state names when it inspects the current state.
        /// </summary>
        public const string MainAnimIntoParameterName = "into";
        public const string MainAnimLoopParameterName = "loop";
        public const string MainAnimFocusCamera01 = "camer01";
        public const string MainAnimFocusCamera02 = "camer02";
        public const string MainAnimFocusCamera03 = "camer03";
        public const string MainAnimFocusCamera04 = "camer04";
        public const string MainAnimLoopStateName = "loop";
        #endregion

        #region Item Animator Public Event
        /// <summary>
        /// Bool parameter names for each ball animator; the last three are used on the bonus
        /// animator. All of them must match those controllers.
        /// </summary>
        public const string ItemBallAnimIntoParameterName = "into";
        public const string ItemBallAnimLoopParameterName = "loop01";
        public const string ItemBallAnimBombParameterName = "bomb";
        public const string ItemBallAnimLoop2ParameterName = "loop02";
        public const string ShowBonusEffectBirth = "birth";
        public const string ShowBonusEffectLoop = "loop";
        public const string ShowBonusEffectBomb = "bomb";
        #endregion

        #region State
        /// <summary>
        /// The last state passed to EnterState. It starts at None and decides both the queue
        /// duration and which clicks are accepted.
        /// </summary>
        private ETowerUIShowState curState = ETowerUIShowState.None;
        #endregion

        #region private Declaration
        /// <summary>
        /// Number of chapter balls held in the arrays; the last ball is kept outside them.
        /// </summary>
        private const int BallCount = 3;
        #endregion

        #region Controler Declaration
        /// <summary>
        /// DoUpdateQueue calls this without a null check, so it must be set before any state for
        /// which TowerAnimTools.CheckIsIgnoreUpdateState returns true.
        /// </summary>
        private ITowerAnimCallbackInterface callbackModel;
        /// <summary>
        /// Pending states, with at most one entered per frame. SetQueue keeps the caller's queue
        /// object, so the caller sees it drain.
        /// </summary>
        private Queue<ETowerUIShowState> uiModelStateQueue;
        /// <summary>
        /// Time at which curState was entered. Because it uses realtimeSinceStartup, state
        /// durations do not depend on Time.timeScale.
        /// </summary>
        private float enterStateTime;
        #endregion
        public ETowerUIShowState CurState
        {
            get { return curState; }
        }

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Adds the load of the bundle and its dependencies to the caller's list instead of
            // waiting for it; LoadModel later clones the same bundle by name.
            IBundleLoadOperation operation = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(BundleName);
            operations.Add(operation);
        }

        public static TowerModelControler LoadModel()
        {
            GameObject go = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(BundleName);
            go.transform.localPosition = new Vector3(0, 500, 0);
            // If the clone has no controller, null is returned without any ball setup, so callers
            // must check the result.
            var ctrl = go.GetComponent<TowerModelControler>();
            if (ctrl != null)
            {
                ctrl.UpdateUIBallShow();
            }
            return ctrl;
        }

        public void UpdateUIBallShow()
        {
            // All three ball slots must be assigned before any chapter index can be placed on
            // them.
            if (ballGameObjectArray == null || ballGameObjectArray.Length != BallCount)
            {
                LogMan.Crash("TowerModelControler .initUI failed ballGameObjectArray == null || ballGameObjectArray.Length != GUITowerMain.TowerItemBaseShowCount");
                return;
            }
            int[] result;
            if (Bean<TrialMan>.Instance.ShowTowerAttrUpEffect)
            {
                result = TowerAnimTools.GetLastShowTowerChapterGroup();
            }
            else
            {
                result = TowerAnimTools.GetCurShowTowerChapterGroup();  
            }

            if (result == null)
            {
                LogMan.Crash("TrialTools.GetCurShowTowerChapterGroup() result == null || result.Length!=GUITowerMain.TowerItemBaseShowCount");
                return;
            }
            // A group of three fills the chapter balls and a group of one shows only the last
            // ball. Any other length is logged and changes nothing.
            if (result.Length == BallCount)
            {
                // The indices are written before the icon and locked arrays are checked, so a
                // failed check below still leaves the new indices on the balls.
                ballGameObjectArray[0].index = result[0];
                ballGameObjectArray[1].index = result[1];
                ballGameObjectArray[2].index = result[2];
                if (chapterIconItemArray == null || chapterIconItemArray.Length != BallCount)
                {
                    LogMan.Crash("TowerModelControler .initUI failed chapterIconItemArray == null || chapterIconItemArray.Length != GUITowerMain.TowerItemBaseShowCount");
                    return;
                }
                if (chapterLockedItemArray == null || chapterLockedItemArray.Length != BallCount)
                {
                    LogMan.Crash("TowerModelControler .initUI failed chapterLockedItemArray == null || chapterLockedItemArray.Length != GUITowerMain.TowerItemBaseShowCount");
                    return;
                }
                // A chapter counts as open when its index is at most one past the highest passed
                // chapter. Example: MaxPassedChapterId 4 gives 5, so balls with indices 4, 5 and 6
                // show icon, icon and locked.
                var passedMaxChapterId = Singleton<DataRun>.Instance.trials.MaxPassedChapterId + 1;
                for (int i = 0; i < BallCount; i++)
                {
                    if (ballGameObjectArray[i].index <= passedMaxChapterId)
                    {
                        chapterIconItemArray[i].SetActiveEx(true);
                        chapterLockedItemArray[i].SetActiveEx(false);
                    }
                    else
                    {
                        chapterIconItemArray[i].SetActiveEx(false);
                        chapterLockedItemArray[i].SetActiveEx(true);
                    }
                }
                lastBallItem.SetActiveEx(false);
            }
            else if (result.Length == 1)
            {
               
                // This branch sets only the last ball's index and its icon or lock, and it hides
                // the three chapter balls. lastBallItem itself is not activated here; the
                // FadeInItem4 and ShowItem4 states do that.
                lastBallItem.index = result[0];
                // Once every chapter is finished, the last ball shows its locked object instead of
                // its icon.
                if (TowerTools.HasFinishAllChapter())
                {
                    lastBallIconGo.SetActiveEx(false);
                    lastBallLockedGo.SetActiveEx(true);
                }
                else
                {
                    lastBallIconGo.SetActiveEx(true);
                    lastBallLockedGo.SetActiveEx(false);
                }
                for (int i = 0; i < ballGameObjectArray.Length; i++)
                {
                    ballGameObjectArray[i].SetActiveEx(false);
                }
            }
            else
            {
                LogMan.Crash("idarray.length is invalid! {0}", result.Length);
            }
        }

        /// <summary>
        /// Runs every frame and advances the state queue through UpdateState.
        /// </summary>
        void Update()
        {
            UpdateState();
        }

        #region Public Interface
        public void UpdateState()
        {
            DoUpdateQueue();
        }

        /// <summary>
        /// GetClickItemCom sees a press only on the frame it begins, so this must run every frame
        /// or clicks are missed. A click counts only when the ball under the pointer has the
        /// clickType that curState allows. Example: in LoopDoNothing, a hit on a ChapterItem ball
        /// with index 7 calls OnClickItem(7), while a hit on the bonus ball is ignored.
        /// </summary>
        public void DoClickEventCheck()
        {
            var canClickType = GetCanClickItemType();
            if (canClickType == ETowerItemClickAvailableBallType.None)
            {
                return;
            }
            var clickBallType = GetClickItemCom();
            if (clickBallType == null)
            {
                return;
            }
            if (canClickType != clickBallType.clickType)
            {
                return;
            }
            if (canClickType == ETowerItemClickAvailableBallType.ChapterItem)
            {
                // Balls whose index is 0 or below are not reported.
                if (clickBallType.index <= 0)
                {
                    return;
                }

                if (callbackModel != null)
                {
                    callbackModel.OnClickItem(clickBallType.index);
                }
            }
            else if (canClickType == ETowerItemClickAvailableBallType.BonusItem)
            {
                if (callbackModel != null)
                {
                    callbackModel.OnClickBonusBall();
                }
            }
        }

        private TowerItemClickAvailableBall GetClickItemCom()
        {
            // Editor and standalone builds read the left mouse button, and other platforms read
            // the first touch. Both report only on the frame the press begins, so holding the
            // press does not repeat clicks.
            if(PlatformInfo.IsEditor ||PlatformInfo.IsStandalone)
            {
                if (Input.GetMouseButtonDown(0))
                {  
                    return RayTowerBall(Input.mousePosition);
                }
            }
            else if(Input.touchCount > 0
                    && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return RayTowerBall(Input.GetTouch(0).position);
            }
            return null;
        }

        private TowerItemClickAvailableBall RayTowerBall(Vector3 screenPos)
        {
            // Casts from the model camera up to 100 units and looks only at the nearest hit. If
            // that collider's GameObject has no TowerItemClickAvailableBall, null is returned even
            // when a ball lies behind it.
            Ray ray = modelCamera.ScreenPointToRay(screenPos);  
            RaycastHit hit;  
            float distance = 100f;
            if (Physics.Raycast(ray,out hit,distance)){  
                if(hit.collider != null)
                {
                    var item = hit.collider.GetComponent<TowerItemClickAvailableBall>();
                    if(item != null)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion
        #region Action
        public void Reset()
        {
            // Only layer 0 of the main animator is inspected. In the into state the clip restarts
            // from time 0; in the loop state the bools are set the reverse of EnterNoAnim. Any
            // other state leaves the animator untouched, but all balls are hidden in every case.
            AnimatorStateInfo mainAnimInfo = mainAnimator.GetCurrentAnimatorStateInfo(0);
            if (mainAnimInfo.IsName(MainAnimIntoParameterName))
            {
                mainAnimator.Play(MainAnimIntoParameterName, 0, 0);
            }
            else if (mainAnimInfo.IsName(MainAnimLoopParameterName))
            {
                mainAnimator.SetBool(MainAnimIntoParameterName, true);
                mainAnimator.SetBool(MainAnimLoopParameterName, false);
            }
            lastBallItem.SetActiveEx(false);
            for (int i = 0; i < ballGameObjectArray.Length; i++)
            {
                ballGameObjectArray[i].SetActiveEx(false);
            }
        }

        public void Release()
        {
            // The callback is cleared before the object is destroyed, so the null-checked calls in
            // EnterState no longer reach the owner.
            callbackModel = null;
            GameObjectUtil.Destroy(gameObject);
        }

        public void SetQueue(Queue<ETowerUIShowState> queue)
        {
            // A null queue installs an empty one and enters nothing. A non-null queue is kept by
            // reference and its first state is entered at once. It must hold at least one state,
            // because Queue.Dequeue throws InvalidOperationException when empty.
            if (queue == null)
            {
                uiModelStateQueue = new Queue<ETowerUIShowState>();
            }
            else
            {
                uiModelStateQueue = queue;
                EnterState(uiModelStateQueue.Dequeue());
            }
        }

        public void SetSingleItemQueue(ETowerUIShowState state)
        {
            // Pending states are dropped and the given state is entered at once, without waiting
            // out the current state's duration.
            if (uiModelStateQueue != null)
            {
                uiModelStateQueue.Clear();
            }
            EnterState(state);
        }

        public void SetClickCallback(ITowerAnimCallbackInterface callbackInterface)
        {
            callbackModel = callbackInterface;
        }

        private ETowerItemClickAvailableBallType GetCanClickItemType()
        {
            // Clicks are accepted only here: chapter balls in LoopDoNothing and the bonus ball in
            // LoopWaitToClickBonusBall. EnterState has no case for LoopWaitToClickBonusBall, so
            // entering it only records the state and enables bonus clicks.
            if (curState == ETowerUIShowState.LoopDoNothing)
            {
                return ETowerItemClickAvailableBallType.ChapterItem;
            }
            if (curState == ETowerUIShowState.LoopWaitToClickBonusBall)
            {
                return ETowerItemClickAvailableBallType.BonusItem;
            }
            return ETowerItemClickAvailableBallType.None;
        }
        private void DoUpdateQueue()
        {
            // Nothing advances unless TowerAnimTools.CheckIsIgnoreUpdateState returns true for
            // curState. Past this point callbackModel and uiModelStateQueue are used without null
            // checks.
            if (!TowerAnimTools.CheckIsIgnoreUpdateState(curState))
            {
                return;
            }
            // The buff button is disabled every frame and enabled again below once the queue is
            // empty. It therefore stays enabled only after the last queued state has been entered.
            callbackModel.OnEnableBuffButton(false);
            float durangTime = TowerAnimTools.GetStateDuraingTime(curState);
            // At most one state is dequeued per frame, and only after the current state has lasted
            // its duration. Example: a state entered at 10.0 s with a 0.5 s duration lets the next
            // one in on the first frame after 10.5 s.
            if (Time.realtimeSinceStartup > enterStateTime + durangTime
                && uiModelStateQueue.Count > 0)
            {
                EnterState(uiModelStateQueue.Dequeue());
            }
            if (uiModelStateQueue.Count == 0)
            {
                callbackModel.OnEnableBuffButton(true);
            }
        }

        public void EnterState(ETowerUIShowState state)
        {
            // Each case applies its state's effects. States without a case only update curState
            // and the entry time.
            switch (state)
            { 
                case ETowerUIShowState.EnterWithAnim:
                    // EnterWithAnim uses the into camera anchor and leaves the main animator's
                    // bools as they are. EnterNoAnim uses the loop anchor and sets loop directly.
                    CopyTransData(modelCamera, mainModelCameraIntoAnimTrans);
                    mainAnimator.SetActiveEx(true);
                    break;
                case ETowerUIShowState.HideAllUI:
                    if (callbackModel != null)
                    {
                        callbackModel.OnHideAllUI();
                    }
                    break;
                case ETowerUIShowState.ShowAllUI:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowAllUI();
                    }
                    break;
                case ETowerUIShowState.EnterNoAnim:
                    CopyTransData(modelCamera, mainModelCameraLoopAnimTrans);
                    mainAnimator.SetActiveEx(true);
                    mainAnimator.SetBool(MainAnimIntoParameterName, false);
                    mainAnimator.SetBool(MainAnimLoopParameterName, true);
                    break;
                // FadeIn states show ball 0, 1 or 2 and set its into bool. FadeInItem4 does the
                // same on the last ball directly, without the helpers' index check.
                case ETowerUIShowState.FadeInItem1:
                    SetItemShowOrHideItem(0, true);
                    SetItemParameter(0, ItemBallAnimIntoParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem2:
                    SetItemShowOrHideItem(1, true);
                    SetItemParameter(1, ItemBallAnimIntoParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem3:
                    SetItemShowOrHideItem(2, true);
                    SetItemParameter(2, ItemBallAnimIntoParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem4:
                    lastBallItem.SetActiveEx(true);
                    lastBallAnimator.SetBool(ItemBallAnimIntoParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem1Passed:
                    // Passed steps show the ball before setting loop02, like the Show steps, so
                    // the ball appears in its passed state.
                    SetItemShowOrHideItem(0, true);
                    SetItemParameter(0, ItemBallAnimLoop2ParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem2Passed:
                    SetItemShowOrHideItem(1, true);
                    SetItemParameter(1, ItemBallAnimLoop2ParameterName, true);
                    break;
                case ETowerUIShowState.FadeInItem3Passed:
                    SetItemShowOrHideItem(2, true);
                    SetItemParameter(2, ItemBallAnimLoop2ParameterName, true);
                    break;
                // Passed states clear into and set loop02, Passing states clear into and set bomb,
                // and Base states clear into and set loop01. The item 4 variants act on
                // lastBallAnimator instead.
                case ETowerUIShowState.ShowItem1Passed:
                    SetItemShowOrHideItem(0, true);
                    SetItemParameter(0, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(0, ItemBallAnimLoop2ParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem2Passed:
                    SetItemShowOrHideItem(1, true);
                    SetItemParameter(1, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(1, ItemBallAnimLoop2ParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem3Passed:
                    SetItemShowOrHideItem(2, true);
                    SetItemParameter(2, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(2, ItemBallAnimLoop2ParameterName, true);
                    break;
                    case ETowerUIShowState.ShowItem4Passed:
                    lastBallItem.SetActiveEx(true);
                    lastBallAnimator.SetBool(ItemBallAnimIntoParameterName, false);
                    lastBallAnimator.SetBool(ItemBallAnimLoop2ParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem1Passing:
                    SetItemShowOrHideItem(0, true);
                    SetItemParameter(0, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(0, ItemBallAnimBombParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem2Passing:
                    SetItemShowOrHideItem(1, true);
                    SetItemParameter(1, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(1, ItemBallAnimBombParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem3Passing:
                    SetItemShowOrHideItem(2, true);
                    SetItemParameter(2, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(2, ItemBallAnimBombParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem4Passing:
                    lastBallItem.SetActiveEx(true);
                    lastBallAnimator.SetBool(ItemBallAnimIntoParameterName, false);
                    lastBallAnimator.SetBool(ItemBallAnimBombParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem1Base:
                    SetItemShowOrHideItem(0, true);
                    SetItemParameter(0, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(0, ItemBallAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem2Base:
                    SetItemShowOrHideItem(1, true);
                    SetItemParameter(1, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(1, ItemBallAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem3Base:
                    SetItemShowOrHideItem(2, true);
                    SetItemParameter(2, ItemBallAnimIntoParameterName, false);
                    SetItemParameter(2, ItemBallAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.ShowItem4Base:
                    lastBallItem.SetActiveEx(true);
                    lastBallAnimator.SetBool(ItemBallAnimIntoParameterName, false);
                    lastBallAnimator.SetBool(ItemBallAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.HideAllBall:
                    // UpdateUIBallShow runs first, so the hidden balls already carry the latest
                    // chapter indices and lock icons. Depending on the group size, it may also
                    // hide the last ball.
                    this.UpdateUIBallShow();
                    for (int i = 0; i < BallCount; i++)
                    {
                        SetItemShowOrHideItem(i, false);
                    }
                    break;
                case ETowerUIShowState.HideBallExcept:
                    for (int i = 0; i < BallCount; i++)
                    {
                        // TowerAnimTools.HideExceptIndex picks the ball that stays visible; a
                        // value outside 0 to 2 hides all three.
                        if (i == TowerAnimTools.HideExceptIndex)
                        {
                            continue;
                        }
                        SetItemShowOrHideItem(i, false);
                    }
                    break;
                case ETowerUIShowState.ShowAttrUpEffectBegin:
                   
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowTowerAttrUpEffectBegin();
                    }
                    break;
                case ETowerUIShowState.ShowAttrUpEffectEnd:
                   
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowTowerAttrUpEffectEnd();
                    }
                    break;
                case ETowerUIShowState.ShowBonusGetBirth:
                    // The bonus animator is activated before its birth bool is set, and the owner
                    // is told to show the chest ball UI in the same step.
                    bonuAnimator.SetActiveEx(true);
                    bonuAnimator.SetBool(ShowBonusEffectBirth, true);
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowChestBallUI();
                    }
                    break;
                case ETowerUIShowState.ShowBonusGetBomb:
                    // Clearing birth and loop while setting bomb leaves bomb as the only true
                    // bonus bool.
                    bonuAnimator.SetBool(ShowBonusEffectBirth, false);
                    bonuAnimator.SetBool(ShowBonusEffectLoop, false);
                    bonuAnimator.SetBool(ShowBonusEffectBomb, true);
                    break;
                case ETowerUIShowState.ShowBonusGetEnd:
                    bonuAnimator.SetActiveEx(false);
                    break;
                case ETowerUIShowState.OpenSelectBufWin:
                    if (callbackModel != null)
                    {
                        callbackModel.OnOpenSelectBufEvent();
                    }
                    break;
                case ETowerUIShowState.ShowChapterName:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowNameParent();
                    }
                    break;
                case ETowerUIShowState.HideChapterName:
                    if (callbackModel != null)
                    {
                        callbackModel.OnHideNameParent();
                    }
                    break;
                case ETowerUIShowState.ShowMainInfo:
                    if (callbackModel != null)
                    {
                        callbackModel.ShowMainInfo();
                    }
                    break;
                case ETowerUIShowState.HideMainInfo:
                    if (callbackModel != null)
                    {
                        callbackModel.HideMainInfo();
                    }
                    break;
                case ETowerUIShowState.FocusCameraItem1:
                    // Loop is set false while one focus bool is set true. Two focus states with no
                    // FocusCameraNothing between them leave two focus bools true.
                    mainAnimator.SetBool(MainAnimLoopParameterName, false);
                    mainAnimator.SetBool(MainAnimFocusCamera01, true);
                    break;
                case ETowerUIShowState.FocusCameraItem2:
                    mainAnimator.SetBool(MainAnimLoopParameterName, false);
                    mainAnimator.SetBool(MainAnimFocusCamera02, true);
                    break;
                case ETowerUIShowState.FocusCameraItem3:
                    mainAnimator.SetBool(MainAnimLoopParameterName, false);
                    mainAnimator.SetBool(MainAnimFocusCamera03, true);
                    break;
                case ETowerUIShowState.FocusCameraItem4:
                    mainAnimator.SetBool(MainAnimLoopParameterName, false);
                    mainAnimator.SetBool(MainAnimFocusCamera04, true);
                    break;
                case ETowerUIShowState.OpenChapterDetail:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowTowerChapterDetailWin();
                    }
                    break;
                case ETowerUIShowState.CloseChapterDetail:
                   
                    if (callbackModel != null)
                    {
                        callbackModel.OnHideTowerChapterDetailWin();
                    }
                    break;
                case ETowerUIShowState.FocusCameraNothing:
                    // Every camera focus bool is cleared here before returning to the loop.
                    mainAnimator.SetBool(MainAnimFocusCamera01, false);
                    mainAnimator.SetBool(MainAnimFocusCamera02, false);
                    mainAnimator.SetBool(MainAnimFocusCamera03, false);
                    mainAnimator.SetBool(MainAnimFocusCamera04, false);
                    mainAnimator.SetBool(MainAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.ShowChestBonus:
                    // The chest bonus is shown and the chest ball UI is hidden in one step; both
                    // are skipped when no callback is set.
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowChestBonus();
                        callbackModel.OnHideChestBallUI();
                    }
                    break;
                case ETowerUIShowState.ShowChestBonusOver:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowChestBonusOver();
                    }
                    break;
                case ETowerUIShowState.LoopDoNothing:
                case ETowerUIShowState.LoopWaitingToSelectBuf:
                    // Both loop states move the camera back to the loop anchor and switch the main
                    // animator from into to loop.
                    CopyTransData(modelCamera, mainModelCameraLoopAnimTrans);
                    mainAnimator.SetBool(MainAnimIntoParameterName, false);
                    mainAnimator.SetBool(MainAnimLoopParameterName, true);
                    break;
                case ETowerUIShowState.UpdateChapterNameVisible:
                    if (callbackModel != null)
                    {
                        callbackModel.UpdataChapterNameVisible();
                    }
                    break;
                case ETowerUIShowState.OpenChapterDetailFinish:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowTowerChapterDetailWinFinish();
                    }
                    break;
                case ETowerUIShowState.LockUI:
                    // LockUI and ReleaseUI pass the same key string, so a ReleaseUI state undoes
                    // the lock taken by LockUI.
                    Bean<UIMan>.Instance.SetUILocked(true, "LockForTowerAnimation", true); 
                    break;
                case ETowerUIShowState.ReleaseUI:
                    Bean<UIMan>.Instance.SetUILocked(false, "LockForTowerAnimation", true); 
                    break;
                case ETowerUIShowState.ShowAllFinish:
                    if (callbackModel != null)
                    {
                        callbackModel.OnShowAllFinish();
                    }
                    break;
            }
            // Time and state are recorded after the switch, so owner callbacks above still see the
            // previous CurState. The new state's duration is counted from this moment.
            enterStateTime = Time.realtimeSinceStartup;
            curState = state;
        }

        void SetItemParameter(int index, string key, bool value)
        {
            // Checks the index against ballAnimatorArray, whose length UpdateUIBallShow does not
            // check; an out-of-range index is logged and ignored.
            if (index < 0 || index >= ballAnimatorArray.Length)
            {
                LogMan.Crash("SetItemParameter called but index is invalid! index {0} ", index);
                return;
            }
            ballAnimatorArray[index].SetBool(key, value);
        }

        void SetItemShowOrHideItem(int index, bool value)
        {
            // The index is checked against the array's actual length, so a bad index is logged
            // instead of throwing.
            if (index < 0 || index >= ballGameObjectArray.Length)
            {
                LogMan.Crash("ShowOrHideItem called but index is invalid! index {0} ", index);
                return;
            }
            ballGameObjectArray[index].SetActiveEx(value);
        }

        void CopyTransData(Component dst, Transform src)
        {
            // Copies only local position and rotation and leaves scale alone; a missing camera or
            // anchor makes the call do nothing.
            if (dst == null ||
                src == null)
            {
                return;
            }
            dst.transform.localPosition = src.localPosition;
            dst.transform.localRotation = src.localRotation;
        }
        #endregion
    }
}
