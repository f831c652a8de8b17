/*
 * Picks which activity prompt the main town shows. On each config load or reload, the configured
 * entries become ActivityAppeal subclasses, entries with unsupported targets are dropped, and the
 * rest are sorted by descending priority. Appeal walks that sorted list and makes the first entry
 * whose ShouldAppeal is true the current one, or clears it. OnSecondTickEvent reruns Appeal once
 * the configured interval has passed since the last run. OnInit must run first so that the list
 * gets built when config arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    public abstract class ActivityAppeal
    {
        /// <summary>
        /// Higher values sort earlier, so they win when several appeals are active at once.
        /// </summary>
        public int Priority { get; private set; }
        /// <summary>
        /// Seconds between checks, read from the appeal list config unless a subclass overrides it.
        /// </summary>
        public virtual double RefreshInterval { get { return Config.activityappeallist.refresh_interval_in_seconds; } }
        public virtual string SpritePath { get; private set; }
        public virtual string AppealText { get; private set; }

        public abstract bool ShouldAppeal { get; }

        public abstract void Direct();

        /// <summary>
        /// A null config is rejected here, although FromConfig already returns null for one before
        /// reaching this constructor.
        /// </summary>
        protected ActivityAppeal(ConfActivityAppeal conf)
        {
            if (conf == null)
            {
                throw new ArgumentNullException();
            }
            Priority = conf.priority;
            SpritePath = conf.sprite_path;
            AppealText = Locale.L(conf.text);
        }
        
        public static ActivityAppeal FromConfig(ConfActivityAppeal conf)
        {
            if (conf == null)
            {
                return null;
            }

            // Each supported target maps to one subclass; any other target yields null, which
            // ParseConfig skips.
            switch (conf.target_activity)
            {
                case RegularActivity.CrystalTransport: return new CrystalTransportAppeal(conf);
                case RegularActivity.FactionWarReport: return new FactionWarAppeal(conf);
                case RegularActivity.ServerBattle:  return new ServerBattleAppeal(conf);
                case RegularActivity.Eidolon: return new EidolonAppeal(conf);
                case RegularActivity.FarmHarvest: return new FarmHarvestAppeal(conf);
                case RegularActivity.WorldBoss: return new WorldBossActivityAppeal(conf);
                case RegularActivity.Tournament: return new TournamentAppeal(conf);
                default:return null;
            }
        }
    }

    public class ActivityAppealMan : Bean<ActivityAppealMan>
    {
        public FFAction UpdateAppeal;
        public FFAction RefreshAppeal;
        private List<ActivityAppeal> list;
        private ActivityAppeal currenAppeal;

        /// <summary>
        /// The setter raises UpdateAppeal only when the reference changes, while Appeal raises
        /// RefreshAppeal on every run.
        /// </summary>
        public ActivityAppeal CurrentAppeal
        {
            get { return currenAppeal; }
            private set
            {
                bool isUpdate = currenAppeal != value;
                currenAppeal = value;
                if (isUpdate)
                {
                    OnUpdateAppeal();
                }
            }
        }

        private double lastCheckedAt = 0.0;

        public override void OnInit()
        {
            base.OnInit();
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        public void Appeal()
        {
            // Stamped before the checks, so OnSecondTickEvent measures the interval from the start
            // of this run.
            lastCheckedAt = Bean<TimeMan>.Instance.Now;
            // Before the first config load there is no list, so the prompt is cleared.
            if (list == null)
            {
                CurrentAppeal = null;
                OnRefreshAppeal();
                return;
            }
            var n = list.Count;
            for (int i = 0; i < n; i++)
            {
                // Because the list is sorted by priority, the first true entry is the
                // highest-priority active one, and entries after it are not queried.
                if (list[i].ShouldAppeal)
                {
                    CurrentAppeal = list[i];
                    OnRefreshAppeal();
                    return;
                }
            }
            CurrentAppeal = null;
            OnRefreshAppeal();
        }

        public void OnSecondTickEvent()
        {
            var now = Bean<TimeMan>.Instance.Now;
            var timeInterval = now - lastCheckedAt;
            // With an interval of 30 and the last run at 100, the first tick at 130 or later
            // triggers Appeal.
            if (timeInterval >= Config.activityappeallist.refresh_interval_in_seconds)
            {
                Appeal();
            }
        }

        private class ActivityAppealComparer : Comparer<ActivityAppeal>
        {
            public override int Compare(ActivityAppeal x, ActivityAppeal y)
            {
                // This gives descending order: for priorities 5 and 2 it returns 2 - 5 = -3, so 5
                // sorts before 2.
                return y.Priority - x.Priority;
            }
        }

        protected virtual void OnUpdateAppeal()
        {
            if (UpdateAppeal != null)
            {
                UpdateAppeal();
            }
        }

        protected void OnRefreshAppeal()
        {
            if (RefreshAppeal != null)
            {
                RefreshAppeal();
            }
        }

        private void ParseConfig()
        {
            // A fresh list replaces the old one, so a reload drops every appeal built from the
            // previous config.
            list = new List<ActivityAppeal>();
            ConfActivityAppeal[] confs = Config.activityappeallist.appeals;
            // A missing appeals array gives an empty list, which makes Appeal clear the prompt.
            int n = confs == null ? 0 : confs.Length;
            for (int i = 0; i < n; i++)
            {
                var a = ActivityAppeal.FromConfig(confs[i]);
                if (a == null)
                {
                    continue;
                }
                list.Add(a);
            }
            list.Sort(new ActivityAppealComparer());
        }

        private void OnConfigLoad()
        {
            ParseConfig();
        }

        private void OnConfigReload()
        {
            ParseConfig();
        }

        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (isFirstLoad)
                OnConfigLoad();
            else
                OnConfigReload();
        }
    }
}
