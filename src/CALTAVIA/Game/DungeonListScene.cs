/*
 * Drives the 3D camera for the dungeon chapter map. A chapter's config entry picks one of the
 * DungeonMap3D objects in chapters, and that map's chapterCamera transform is the pose the shared
 * SmartCamera moves to. The move happens at once, or through a PropertyAnimation that lerps from
 * the pose held when it began. Every write through CurrentPos or CurrentRotation is cached and
 * pushed to SmartCamera. LoadScene creates the static Instance and subscribes it to the
 * scene-model display event, and Destroy clears it and unsubscribes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unique.Cameras;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class DungeonListScene : MonoBehaviour
    {
        public Transform cameraTrans;
        public DungeonMap3D[] chapters;
        public GameObject[] countries;
        /// <summary>
        /// Set by LoadScene through the out argument and cleared by Destroy; it stays null if
        /// instantiation fails.
        /// </summary>
        public static DungeonListScene Instance;

        /// <summary>
        /// Scales drag deltas into world units: a drag of (100, 50) moves the camera 0.2 on x and
        /// 0.1 on z.
        /// </summary>
        const float dragFactor = 0.002f;

        /// <summary>
        /// Zero while a smooth switch is still moving, because only OnSwitchFinish writes the real
        /// id; DragMap ignores input while it is zero.
        /// </summary>
        public int CurrentChapterId { get; private set; }

        public DungeonMap3D currentMap { get; private set; }

        Vector3 _currentPos;
        Quaternion _currentRotation;
        /// <summary>
        /// Reading gives the last pose written here, not moves made directly on SmartCamera such as
        /// those in DragMap.
        /// </summary>
        Vector3 CurrentPos
        {
            get { return _currentPos; }
            set
            {
                _currentPos = value;
                SmartCamera.Instance.SetPosition(_currentPos);
            }
        }
        Quaternion CurrentRotation
        {
            get { return _currentRotation; }
            set
            {
                _currentRotation = value;
                SmartCamera.Instance.SetRotation(_currentRotation, Space.World); ;
            }
        }

		public event Action OnDungeonMapReady;

        static public void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.DungeonList, operations);
        }

        public static void LoadScene(GUIWindow window)
        {
            Singleton<UIAppendedModelMan>.Instance.Instantiate<DungeonListScene>(window.GetNode(), UISceneModelSituation.DungeonList, out Instance);

            if (Instance == null)
            {
                LogMan.Warning("DungeonListScene instance is null");
                return;
            }
            UISceneModelPerilog perilog = Singleton<UIAppendedModelMan>.Instance.perilog;
            perilog.OnUiSceneModelWillDisplay += Instance.OnUiSceneModelWillDisplay;
        }

        public void Init()
        {
            CurrentPos = cameraTrans.position;
            CurrentRotation = cameraTrans.rotation;
        }

        public void Destroy()
        {
            Instance = null;

            UISceneModelPerilog perilog = Singleton<UIAppendedModelMan>.Instance.perilog;
            perilog.OnUiSceneModelWillDisplay -= OnUiSceneModelWillDisplay;
        }

        void OnUiSceneModelWillDisplay(UISceneModelSituation situation)
        {
            if (situation == UISceneModelSituation.DungeonList)
            {
                // Self-assignment reruns the setters, re-applying the cached pose to SmartCamera
                // each time this scene's model is about to show.
                CurrentPos = CurrentPos;
                CurrentRotation = CurrentRotation;
                //勇者广场地图动画无效解决方案
                LogMan.Warning("DungeonList OnUiSceneModelWillDisplay");
            }
        }

        /// <summary>
        /// Returns true only when a smooth animation was started; an immediate switch and any
        /// config or map lookup failure both return false.
        /// </summary>
        public bool SwitchToChapter(int chapterId, bool smooth = false)
        {
            DungeonMap3D map;
            ConfDungeonChapter chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapters != null && chapter != null && chapter.map_index >= 0 && chapter.map_index < chapters.Length)
            {
                map = chapters[chapter.map_index];
                if (map == null || map.chapterCamera == null)
                    return false;
                CurrentChapterId = 0;
                currentMap = map;

                ShowCountries();

                if (smooth)
                {
                    float distance = Vector3.Distance(currentMap.chapterCamera.transform.position, CurrentPos);
                    if (distance > 0.01f)
                    {
                        tempPos = CurrentPos;
                        tempRotation = CurrentRotation;
                        // Duration grows with distance: 15 units gives 0.4 + 0.5 = 0.9 seconds.
                        float time = 0.4f + distance / 30;

                        if (anim != null)
                        {
                            // Finishing the old animation fires its onFinish while currentMap
                            // already points at the new map, so it reports nothing unless it
                            // targeted the same map.
                            anim.Finish();
                        }
                        anim = new PropertyAnimation(UpdateCamera, time, 0f, Curve.EaseInOut);
                        anim.AddAnimationListener(new AnimationEventListener { onFinish = evt =>
                        {
                            anim = null;
                            if (map == currentMap)
                                OnSwitchFinish(chapterId);
                        }});

                        Bean<UIMan>.Instance.animationMan.AddAnim(anim);

                        return true;
                    }
                }
                // Reached when smooth is false or the camera is already within 0.01 of the target.
                CurrentPos = currentMap.chapterCamera.position;
                CurrentRotation = currentMap.chapterCamera.rotation;
                OnSwitchFinish(chapterId);

                return false;
            }
            return false;
        }

        void OnSwitchFinish(int chapterId)
        {
            CurrentChapterId = chapterId;
            if (OnDungeonMapReady != null)
			{
				OnDungeonMapReady();
			}
        }

        void ShowCountries()
        {
            foreach (GameObject item in countries)
            {
                item.SetActiveEx(false);
            }

            if (currentMap == null || currentMap.highlightCountries == null)
                return;
            foreach (GameObject item in currentMap.highlightCountries)
            {
                item.SetActiveEx(true);
            }
        }

        PropertyAnimation anim;
        Vector3 tempPos;
        Quaternion tempRotation;
        void UpdateCamera(float value)
        {
            if (currentMap == null || currentMap.chapterCamera == null)
                return;
            // tempPos and tempRotation hold the pose captured at the start, so value 0 gives that
            // pose and 1 the chapter camera's.
            Vector3 pos = Vector3.Lerp(tempPos, currentMap.chapterCamera.position, value);
            Quaternion rotation = Quaternion.Lerp(tempRotation, currentMap.chapterCamera.rotation, value);

            CurrentPos = pos;
            CurrentRotation = rotation;
        }

        public Vector3 GetDungeonUIPos(int chapterId, int dungeonId)
        {
            ConfDungeonChapter chapter = Config.Get<ConfDungeonChapter>(chapterId);

            if (chapters != null && chapter!= null && chapter.map_index >= 0 && chapter.map_index < chapters.Length)
            {
                DungeonMap3D map = chapters[chapter.map_index];
                if (map == null || map.spots == null)
                    return Vector3.zero;
                // The dungeon's position in the chapter's dungeons list is the index into the
                // map's spots array.
                int index = chapter.dungeons.IndexOfEx(dungeonId);

                if (index >= 0 && index < map.spots.Length)
                {
                    // Projects the spot through SmartCamera to screen space, then through the UI
                    // camera back to world space with z flattened; any failed lookup returns
                    // Vector3.zero.
                    Vector3 screenPos = SmartCamera.Instance.WorldToScreenPoint(map.spots[index].position);
                    Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
                    pos.z = 0;
                    return pos;
                }

            }
            return Vector3.zero;
        }

        public void DragMap(Vector2 obj)
        {
            if (currentMap == null || currentMap.chapterCamera == null || SmartCamera.Instance == null)
            {
                LogMan.Warning("DragMap error");
                return;
            }
            if (CurrentChapterId == 0)
                return;
            // The offset is applied to the chapter camera pose rather than the current one, so
            // each drag is absolute to that pose.
            Vector3 pos = currentMap.chapterCamera.position;
            SmartCamera.Instance.SetPosition(new Vector3(pos.x - obj.x * dragFactor, pos.y, pos.z - obj.y * dragFactor));
        }
    }
}
