/*
 * A command action hands the window a list of hero uuids on refresh. They are queued, and the
 * first one found is shown both in the info panel and in the recruit scene model. The scene is
 * loaded when the window shows and unloaded when it hides, and the queue is emptied on hide. Uuids
 * the hero manager no longer resolves are skipped rather than shown.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Shows newly obtained heroes one after another in the recruit scene; each tap shows the next
    /// one, and the tap after the last closes the window.
    /// </summary>
    public class GUIGetHero : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIGetHero> action;

            public Cmd() : base(CmdID.CmdGetHero)
            {
            }
        }

        /// <summary>
        /// Shows the heroes with these uuids in the given order.
        /// </summary>
        public class CmdActionShowMultipleHeroes : ICmdAction<GUIGetHero>
        {
            public List<long> Heroes;

            public void OnRefresh(GUIGetHero win)
            {
                win.ShowHeroes(Heroes);
            }
        }

        public GUIGetHeroSubInfo info;
        public GameObject btnNext;

        /// <summary>
        /// Uuids not yet shown, in the order the command gave them; the front one is the next hero
        /// to show.
        /// </summary>
        private readonly Queue<long> pending = new Queue<long>();

        protected override void OnInit()
        {
            base.OnInit();
            info.OnInit();
            UIEventUtils.OnClick(btnNext, OnClickNext);
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);
            GetHeroSceneModel.PreloadBeforeShow(operations);
        }

        protected override void OnShow()
        {
            base.OnShow();
            GetHeroSceneModel.LoadScene(this);
        }

        protected override void OnHide()
        {
            base.OnHide();
            pending.Clear();
            GetHeroSceneModel.UnloadScene();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }
        }

        void ShowHeroes(List<long> heroes)
        {
            // Clearing first means a second refresh replaces the list instead of appending to it.
            pending.Clear();
            if (heroes != null)
            {
                foreach (var uuid in heroes)
                {
                    pending.Enqueue(uuid);
                }
            }
            // With an empty or null list nothing shows, and the window stays open until the first
            // tap, which then finishes it.
            ShowNext();
        }

        /// <summary>
        /// Shows the next hero still owned; false when none is left.
        /// </summary>
        bool ShowNext()
        {
            while (pending.Count > 0)
            {
                // The uuid is dequeued before the lookup, so one whose hero is gone is dropped for
                // good and the loop moves on to the next.
                var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(pending.Dequeue());
                if (hero == null)
                {
                    continue;
                }
                info.SetHero(hero.Conf);
                GetHeroSceneModel.ShowHero(hero);
                return true;
            }
            return false;
        }

        void OnClickNext()
        {
            if (!ShowNext())
            {
                Finish();
            }
        }
    }
}
