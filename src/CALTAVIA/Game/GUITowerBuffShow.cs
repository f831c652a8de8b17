/*
 * Slides a buff panel in and out with a position tween and prepares the per-hero buff item views
 * inside it. InitUI must run first: it caches the trial data, builds the items, and copies the
 * from and to positions, duration and curve out of the serialized tween so later tweens reuse
 * them. SetVisible starts a tween only from a resting state, Closed or Opened. TweenFinish is
 * hooked to the tween's finish event; it moves the state to its resting value and deactivates the
 * object once a close finishes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITowerBuffShow : GUIView
    {
        /// <summary>
        /// The two moving states make SetVisible ignore new requests until TweenFinish settles the
        /// state; it starts as Closed in InitUI.
        /// </summary>
        enum UIState
        { 
            OpenIng,
            Opened,
            Closing,
            Closed
        }

        public Transform[] itemArray;
        public GUITowerBuffShowItem showItem;

        public BoxCollider closeCollider;

        public TweenPosition buffTweenShow;

        DataTrialRun cachedData;
        List<GUITowerBuffShowItem> uiItems;

        Vector3 startPos;
        Vector3 endPos;
        float interval;
        AnimationCurve cachedCurve;

        UIState curState;

        public void InitUI()
        {
            cachedData = Singleton<DataRun>.Instance.trials;

            InitUIItems();

            startPos = buffTweenShow.from;
            endPos = buffTweenShow.to;
            interval = buffTweenShow.duration;
            cachedCurve = buffTweenShow.animationCurve;

            curState = UIState.Closed;

            buffTweenShow.onFinished.Add(new EventDelegate(TweenFinish));
        }

        public void SetVisible(bool value)
        {
            if(value)
            {
                if (curState != UIState.Closed)
                    return;

                curState = UIState.OpenIng;

                // Snapping to the start position first makes each opening slide the full distance.
                CacheTransform.localPosition = startPos;

                CacheGameObject.SetActiveEx(true);
                TweenPosition.Begin(CacheGameObject, interval, endPos);
                buffTweenShow.animationCurve = cachedCurve;
            }
            else
            {
                if (curState != UIState.Opened)
                    return;

                curState = UIState.Closing;

                // The object is activated before closing so the reverse tween can run; TweenFinish
                // deactivates it when the slide ends.
                CacheGameObject.SetActiveEx(true);
                TweenPosition.Begin(CacheGameObject, interval, startPos);
                buffTweenShow.animationCurve = cachedCurve;
            }
        }

        void TweenFinish()
        {
            if(curState == UIState.OpenIng)
            {
                curState = UIState.Opened;
            }

            // The checks run in sequence, but an opening that finishes becomes Opened, so the
            // closing branch never matches in the same call.
            if(curState == UIState.Closing)
            {
                curState = UIState.Closed;
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns null both when the cache dictionary is missing and when the uuid has no entry,
        /// so callers cannot tell these apart.
        /// </summary>
        List<TowerBuffData> GetTowerBuffList(long uuid)
        {
            if (cachedData.heroTowerBuffsCachedDic == null)
                return null;

            if (!cachedData.heroTowerBuffsCachedDic.ContainsKey(uuid))
                return null;

            return cachedData.heroTowerBuffsCachedDic[uuid];
        }

        void InitUIItems()
        {
            uiItems = new List<GUITowerBuffShowItem>();

            // With a null itemArray the list stays empty and even the serialized showItem is not
            // added or initialised.
            if (itemArray == null)
                return;

            // The serialized showItem takes slot 0, and clones are made only under itemArray[1]
            // onward. A null transform still adds a null entry so indexes match itemArray: four
            // transforms with index 2 null give [showItem, clone, null, clone].
            uiItems.Add(showItem);

            for (int i = 1; i < itemArray.Length; i++)
            {
                GUITowerBuffShowItem item = null;
                var t = itemArray[i];
                if (t != null) 
                {
                    item = UIUtils.CreateUIItem<GUITowerBuffShowItem>(showItem, t);
                }

                uiItems.Add(item);
            }

            for (int i = 0; i < uiItems.Count; i++)
            {
                // Null slots from missing transforms are skipped here so only real items get
                // InitUI.
                if (uiItems[i] == null)
                    continue;

                uiItems[i].InitUI();
            }
        }
    }
}
