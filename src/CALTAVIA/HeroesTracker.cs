/*
 * Tracks heroes gained between two snapshots of HeroMan's hero uuids, keeping those found only in
 * the second snapshot. It also collects heroes turned into fragments and newly gained fashions,
 * which callers push in through AddFragmentHero and AddFashionHero. StartTrack empties both pushed
 * lists; ClearChanges leaves them as they are.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class HeroesTracker
    {
        private List<long> oldHeroes = new List<long>();

        private List<long> newHeroes = new List<long>();

        private List<long> changedHeros = new List<long>();

        //融英雄的时候，暂时存起来
        private List<GHero> fragmentHeroes = new List<GHero>();

        private List<int> fashionHeroes = new List<int>();

        public HeroesTracker()
        {
            this.StartTrack();
        }

        public void StartTrack()
        {
            this.oldHeroes.Clear();
            var enumerator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            while (enumerator.MoveNext())
            {
                var hero = enumerator.Current.Value;
                this.oldHeroes.Add(hero.uuid);
            }
            fragmentHeroes.Clear();
            fashionHeroes.Clear();
        }

        public void StopTrack()
        {
            this.newHeroes.Clear();
            this.changedHeros.Clear();
            var herolist = Bean<HeroMan>.Instance.GetHeroEnumerator();
            while (herolist.MoveNext())
            {
                var hero = herolist.Current.Value;
                this.newHeroes.Add(hero.uuid);
            }
            RefreshChanged();
        }

        /// <summary>
        /// Each new uuid is found by a linear search of the old list. Heroes that disappear are not
        /// reported.
        /// </summary>
        private void RefreshChanged()
        {
            foreach (var item in this.newHeroes)
            {
                if (!this.oldHeroes.Contains(item))
                {
                    this.changedHeros.Add(item);
                }
            }
        }

        public List<long> ChangedHeroIds()
        {
            return this.changedHeros;
        }

        /// <summary>
        /// Copies the fragment heroes' ids into a TempList allocated here, then empties the list. A
        /// second call with no new additions returns an empty TempList. A hero id appears once for
        /// each GHero added.
        /// </summary>
        public TempList<int> GetHadHerosChangeToFragments()
        {
            TempList<int> heroIds = TempList<int>.Alloc();
            for (int i = 0, imax = fragmentHeroes.Count; i < imax; i++)
            {
                heroIds.Add(fragmentHeroes[i].heroid);
            }
            fragmentHeroes.Clear();
            return heroIds;
        }

        /// <summary>
        /// Returns the live list, not a copy, and doesn't clear it; only StartTrack does.
        /// </summary>
        public List<int> GetChangedHeroFashions()
        {
            return fashionHeroes;
        }

        public void ClearChanges()
        {
            this.oldHeroes.Clear();
            this.newHeroes.Clear();
            this.changedHeros.Clear();
        }

        public void AddFragmentHero(GHero hero)
        {
            fragmentHeroes.Add(hero);
        }

        /// <summary>
        /// Skips null and any fashion HeroFashionMan already reports as owned, so only fashions not
        /// yet owned at call time are kept. The same id can be added twice if it is reported twice
        /// before it is owned.
        /// </summary>
        public void AddFashionHero(GHeroFashion fashion)
        {
            if (fashion == null)
                return;

            int fashionId = fashion.fashionId;
            bool hadExist = Bean<HeroFashionMan>.Instance.HasOwned(fashionId);
            if (hadExist)
                return;
            fashionHeroes.Add(fashionId);
        }
    }

}
