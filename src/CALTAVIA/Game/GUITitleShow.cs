/*
 * Shows one title either as an animated prefab under animTitleRoot or as a text label on a
 * background sprite, chosen by the title config's show type. Each branch hides the other branch's
 * elements and clears the animation root, so switching between types leaves no leftover child.
 * Disabling the component runs Destroy, which resets the tracked state and clears that root as
 * well.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;


namespace CALTAVIA.Game
{
    public class GUITitleShow : GUIView
    {
        public GameObject root;
        public UILabel titleLabel;
        public UISprite titleBgSprite;
        public GameObject animTitleRoot;

		private bool isTitleShowing = false;

        private DataTitle nowTitle = null;
        private bool hasAnimatedTitle = false;

        public void Show(DataTitle dataTitle)
        {
            hasAnimatedTitle = false;
            ConfTitle conf = dataTitle.TitleConf;
            // A null config falls through to the text branch, which then shows an empty name.
            if (conf != null && conf.show_type == TitleShowType.TITLE_SHOW_TYPE_ANIMATOR)
            {
                titleLabel.SetActiveEx(false);
                titleBgSprite.SetActiveEx(false);

                // Old animated children are removed before the new one is requested, so repeated
                // Show calls do not stack them.
                if (animTitleRoot != null)
                    animTitleRoot.ClearAllChild();

                if (animTitleRoot != null)
                {
					Bean<UITitleMan>.Instance.TryShowAnimTitle(conf.id, animTitleRoot, conf.bundle_name, false);
                }

            }
            else
            {
                titleLabel.SetActiveEx(true);
                titleBgSprite.SetActiveEx(true);

                titleLabel.SetTextEx(conf != null ? conf.Name : string.Empty);
                // The background is looked up from the title id through TitleMan rather than taken
                // from the config.
                titleBgSprite.SetSpriteEx(Bean<TitleMan>.Instance.GetTitleRelatedBgSprite(dataTitle.TitleId));

                if (animTitleRoot != null)
                    animTitleRoot.ClearAllChild();
            }
        }

        public void Destroy()
        {
            nowTitle = null;
            hasAnimatedTitle = false;

            if (animTitleRoot != null)
                animTitleRoot.ClearAllChild();
        }

        void Update()
        {
            if (!isTitleShowing || nowTitle == null) return;
            if (hasAnimatedTitle)
            {
            }
        }

        void OnEnable()
        {
            isTitleShowing = true;
        }

        void OnDisable()
        {
            isTitleShowing = false;
            Destroy();

        }
        
    }
}
