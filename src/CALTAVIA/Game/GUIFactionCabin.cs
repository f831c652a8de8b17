/*
 * Drives one facility cabin button. Setup stores a content object and UpdateInfo renders it,
 * hiding the whole object when there is no content or the content is unavailable. The content
 * object draws the icon, level label and name itself, and supplies the lock state, hint text and
 * headsup count. Start hooks the click and the level label's countdown, whose expiry is passed
 * back to the content; OnDestroy unhooks the countdown. A click opens unlocked content, or shows
 * an error naming the unlock level.
 */
using UnityEngine;
using System.Text;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A cabin pressable in GUIFactionFacilities.
    /// </summary>
    public class GUIFactionCabin : GUIView
    {
        [SerializeField]
        private UILabel labelName;

        [SerializeField]
        private UILabel labelLocked;

        [SerializeField]
        private UISprite icon;

        [SerializeField]
        private UISprite[] allSprites;

        [SerializeField]
        private GameObject badge;

        [SerializeField]
        private GameObject goLocked;

        [SerializeField]
        private GameObject tutorialArea;

        [SerializeField]
        private GUICountdownLabel labelLevel;

        private FactionCabinContent content;

        public bool Active { get { return gameObject.activeSelf; } }

        public FactionCabinFunctionality CurrentFunctionality
        {
            get
            {
                // Returns Nil when there is no content or the content has no configuration.
                if (content == null || content.Conf == null) return FactionCabinFunctionality.Nil;
                return content.Conf.funtionality;
            }
        }

        public int Headsup
        {
            get
            {
                // Locked or missing content counts as zero, which also keeps the badge in
                // UpdateInfo hidden.
                return (content != null && !content.Locked) ? content.Headsup : 0;
            }
        }

        public void OnShow()
        {
            if (content != null)
            {
                content.OnGuiShow();
            }
        }

        public void Setup(FactionCabinContent cabinContent)
        {
            content = cabinContent;
            UpdateInfo();
        }

        public void UpdateInfo()
        {
            // Clear runs before deactivating, so a hidden cabin keeps no stale icon or countdown
            // state.
            bool hide = content == null || !content.Available;

            if (hide)
            {
                Clear();
                gameObject.SetActive(false);
                return;
            }

            bool locked = content.Locked;
            // A lock takes priority over business hours. A locked cabin shows the unlock
            // condition. Otherwise the business hours text shows when either the flag is set or a
            // custom text is non-empty, and the hint is empty in all other cases. Example:
            // unlocked, flag false and a non-empty custom text gives content.BusinessHours.
            bool showBusinessHoursHint = content.ShallDisplayBusinessHours || !string.IsNullOrEmpty(content.CustomBusinussHoursText);
            string hintContent = locked ?
                content.UnlockCondition : showBusinessHoursHint ?
                content.BusinessHours : string.Empty;

            gameObject.SetActive(true);

            content.SetSprite(icon);
            content.SetLabel(labelLevel);
            content.SetName(labelName);

            badge.SetActiveEx(Headsup > 0);
            goLocked.SetActiveEx(locked);
            SetSpritesGray(locked);
            // The label is visible in both cases that picked a hint above and hidden otherwise.
            labelLocked.SetActiveEx(locked | showBusinessHoursHint);
            labelLocked.SetTextEx(hintContent);
        }

        public GameObject GetTutorialArea()
        {
            return tutorialArea;
        }

#region Life Cycle

        private void Start()
        {
            UIEventUtils.OnClick(gameObject, OnClickButton);
            if (labelLevel != null)
            {
                labelLevel.TimeDue += OnCountdownFinish;
            }
        }

        private void OnDestroy()
        {
            if (labelLevel != null)
            {
                labelLevel.TimeDue -= OnCountdownFinish;
            }
        }
#endregion

        //--------------------------
        // Callbacks.
        //--------------------------
        private void OnClickButton()
        {
            if (content == null) return;

            if(!content.Locked)
            {
                content.Open();
            }
            else
            {
                string format = FactionStrings.Cabin.Locked;
                // The pooled builder may still hold old text, so its length is reset before
                // formatting. It goes back to the pool once the message string has been built.
                StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(format, content.UnlockLevel);
                UIUtils.ShowSystemErrorMessage(sb.ToString());
                ObjectPool<StringBuilder >.Dealloc(sb);
            }
        }

        private void OnCountdownFinish(object sender, System.EventArgs e)
        {
            if (content != null)
            {
                content.OnCountdownFinish(this, e);
            }
        }

        //--------------------------
        // Private methods.
        //--------------------------
        private void Clear()
        {
            icon.SetSpriteEx(string.Empty);
            if (labelLevel != null)
            {
                labelLevel.SetIdleText(string.Empty);
                labelLevel.On = false;
            }
        }

        private void SetSpritesGray(bool gray)
        {
            // Null entries in the serialized array are skipped.
            foreach (UISprite spr in allSprites)
            {
                if (spr == null) continue;
                spr.grayScale = gray;
            }
        }
    }
}
