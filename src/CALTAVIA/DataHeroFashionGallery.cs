/*
 * Represents one fashion suite defined in config, with a latch that turns true once every fashion
 * listed for the suite is owned. Refresh is the only code that sets the latch, and nothing here
 * clears it. Fashions resolves the suite's ids through HeroFashionMan on first read and caches the
 * result.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    // 套装
    public class DataHeroFashionGallery
    {
        public static readonly DataHeroFashionGallery Dummy = new DataHeroFashionGallery { id = -1, actived = false };

        public int id;

        private bool actived = false;
        /// <summary>
        /// Only Refresh sets this, and only to true, so once active a suite stays active for the
        /// lifetime of the object.
        /// </summary>
        public bool Actived {
            get { return actived; }
            private set { actived = value; }
        }

        public ConfHeroFashionGallery Conf
        {
            get
            {
                ConfHeroFashionGallery conf = Config.Get<ConfHeroFashionGallery>(id, true);
                return null != conf ? conf : ConfHeroFashionGallery.Dummy;
            }
        }

        public string Name
        {
            get { return Conf.Name; }
        }

        public ConfCommonAttrSetPack[] TeamAttrs
        {
            get { return Conf.TeamAttrs; }
        }

        private List<DataHeroFashion> fashions = null;
        public List<DataHeroFashion> Fashions
        {
            get
            {
                // Built once; changes to the suite's config after the first read are not picked
                // up.
                if (null == fashions) {
                    var fashion_ids = Conf.FashionIds;
                    var count = fashion_ids.Length;
                    fashions = new List<DataHeroFashion>(count);
                    for (int i = 0; i < count; ++i) {
                        var id = fashion_ids[i];
                        var fashion = Bean<HeroFashionMan>.Instance.GetFashion(id);
                        fashions.Add(fashion);
                    }
                }
                return fashions;
            }
        }

        public int FashionCount
        {
            get
            {
                return Conf.FashionCount;
            }
        }

        /// <summary>
        /// Checks ownership in order and returns at the first unowned fashion; the loop runs to
        /// FashionCount and indexes FashionIds, so it relies on that count not exceeding the array
        /// length. A suite with a count of 0 activates immediately.
        /// </summary>
        public void Refresh()
        {
            if (Actived) return;
            var fashion_ids = Conf.FashionIds;
            var count = FashionCount;
            for (int i = 0; i < count; ++i) {
                var id = fashion_ids[i];
                var fashion = Bean<HeroFashionMan>.Instance.GetFashion(id);
                if (!fashion.HasOwned) return;
            }
            Actived = true;
        }
    }
}
