/*
 * Renders one chapter row in the cleanout list. It accepts ConfDungeonChapter data and shows the
 * chapter name. Its fixed dungeon slots are filled with the chapter's finished dungeons that have
 * a main drop, the same filter InitData uses to list the chapter, and extra slots are hidden.
 * UpdateDungeons refreshes each slot's buttons without rebuilding the row.
 */
using CALTAVIA.Unity;
using System;
using System.Linq;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{     
    public class GUISuperCleanoutChapter : UILayoutViewItem
    {
        public UILabel nameLabel;

        public GUISuperCleanoutDungeon[] dungeons;

        public override bool IsRightItemForData(object d, int level)
        {
            return d is ConfDungeonChapter;
        }

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            var cfg = d as ConfDungeonChapter;
            if (cfg != null)
            {
                nameLabel.SetTextEx(Locale.L("ui.dungeon.list.selectchaptername", cfg.chapter_id));
                // The using block disposes the temporary list once the slots are filled. Slots
                // follow the filtered order, so with 4 slots and 2 qualifying dungeons, slots 0
                // and 1 show and 2 and 3 hide.
                using (var confs = GetDungeons(cfg))
                {
                    int i = 0;
                    while (i < dungeons.Length)
                    {
                        if (i < confs.Count)
                        {
                            dungeons[i].SetActiveEx(true);
                            dungeons[i].ConfigDungeon(confs[i]);
                        }
                        else
                        {
                            dungeons[i].SetActiveEx(false);
                        }
                        i++;
                    }
                }
            }
        }

        public void UpdateDungeons()
        {
            foreach (var d in dungeons)
            {
                d.UpdateStatus();
            }
        }

        /// <summary>
        /// Builds the list in the chapter's dungeon order, skipping unfinished dungeons, missing
        /// configs and dungeons with no main drop; the caller must dispose it.
        /// </summary>
        TempList<ConfDungeon> GetDungeons(ConfDungeonChapter conf)
        {
            TempList<ConfDungeon> confs = TempList<ConfDungeon>.Alloc();
            if (conf != null && conf.dungeons != null)
            {
                foreach (var id in conf.dungeons)
                {
                    if (Bean<DungeonMan>.Instance.IsFinished(id))
                    {
                        var cfg = Config.Get<ConfDungeon>(id);
                        if (cfg != null && cfg.main_drop_id>0)
                        {
                            confs.Add(cfg);
                        }
                    }
                }
            }
            return confs;
        }
    }
}
