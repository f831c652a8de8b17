/*
 * Searches factions by name or alias number and lists the results. OnEnable subscribes to
 * FactionMan.JoinListDataUpdate and resets the input and the list. It is guarded by initialized,
 * so the manual call from Search does not subscribe twice; OnDisable unsubscribes and clears the
 * guard. Only one search is in flight at a time, and each reply replaces the shown results.
 */
using CALTAVIA.Unity;
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionJoinSearchTab : GUIView
    {
        [UsedImplicitly]
        [SerializeField]
        private UIInput input;

        [SerializeField]
        private Collider buttonSearch;

        [SerializeField]
        private UIList list;

        private List<DataFaction> applicantList;

        private ListProvider searchResultListDataProvider;

        /// <summary>
        /// Set once OnEnable has run in the current enabled period; keeps a second call from adding
        /// the handler again and wiping the results.
        /// </summary>
        private bool initialized;

        private bool connecting;

        public GUIFactionJoinSearchTab()
        {
            this.applicantList = new List<DataFaction>();
            this.searchResultListDataProvider = new ListProvider();
        }

        private void Start()
        {
            UIEventUtils.OnClick(this.buttonSearch, OnClickButtonSearch);
        }

        void OnEnable()
        {
            if (this.initialized) return;
            this.initialized = true;

            FactionMan man = Bean<FactionMan>.Instance;
            man.JoinListDataUpdate += OnJoinListDataUpdate;
            
            this.connecting = false;
            if(null != this.input)
            {
                if (null != this.input.label) this.input.label.text = string.Empty;
                this.input.value = string.Empty;
            }
            
            this.applicantList.Clear();
            this.searchResultListDataProvider.Set(this.applicantList);
            this.list.SetData(this.searchResultListDataProvider);
        }

        private void OnDisable()
        {
            FactionMan man = Bean<FactionMan>.Instance;
            man.JoinListDataUpdate -= OnJoinListDataUpdate;

            this.initialized = false;
        }

        [UsedImplicitly]
        public void Search(int alias)
        {
            // UIInput#OnEnable won't be called if its parent is disabled at the moment.
            this.OnEnable();
            SearchFor(string.Empty, alias);
        }

        private void OnClickButtonSearch()
        {
            if(null == this.input)
            {
                return;
            }
            string text = input.value;
            int alias = 0;
            // Purely numeric input is treated as an alias with an empty name, e.g. "1024" searches
            // alias 1024, while "Wolves" searches that name with alias 0.
            if (int.TryParse(text, out alias)) text = string.Empty;
            SearchFor(text, alias);
        }

        private void SearchFor(string name, int alias)
        {
            // A search request made while waiting for a reply is dropped.
            if (this.connecting) return;

            this.connecting = true;
            Bean<FactionMan>.Instance.CommitSearch(name, alias);
        }

        private void OnJoinListDataUpdate(object sender, FactionListEventArgs e)
        {
            this.connecting = false;

            if (null == e || null == e.Factions) return;

            // The reply list is disposed when the using block ends, so its contents are copied
            // into applicantList first.
            using (e.Factions)
            {
                this.applicantList.Clear();
                this.applicantList.AddRange(e.Factions);
                this.searchResultListDataProvider.Set(this.applicantList);
                this.list.SetData(this.searchResultListDataProvider);
            }
        }
    }
}
