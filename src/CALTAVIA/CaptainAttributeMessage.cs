/*
 * Computes a captain's awakening bonus for heroes, under source code 1002. SelectHeroes gathers
 * every non-null hero whose config id matches the captain's id. Once the captain module is
 * unlocked and the captain is obtained, FillCurrentAttributes adds the full bonuses of each grade
 * below the current one. It then adds the current grade's upgrade attributes and its level-up
 * steps up to the captain's level.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    // 名将觉醒属性加成
    public class CaptainAttributeMessage : HeroAttributeMessage
    {
        private CaptainAttributeMessage(DataCaptain captain) : base(1002)
        {
            Captain = captain;
        }

        public DataCaptain Captain { get; set; }

        public static CaptainAttributeMessage New(DataCaptain captain)
        {
            var message = ReUse<CaptainAttributeMessage>();
            if (message != null)
            {
                message.Captain = captain;
            }
            else
            {
                message = new CaptainAttributeMessage(captain);
            }
            return message;
        }

        public override void SelectHeroes(IList<DataHero> heroList)
        {
            if (Captain == null)
                return;
            // The using block disposes the collection HeroMan returns after the heroes are copied
            // into heroList.
            using (var array = Bean<HeroMan>.Instance.GetHeroesByCfgId(Captain.CaptainId))
            {
                var len = array.Count;
                for (var i = 0; i < len; ++i)
                {
                    var hero = array[i];
                    if (hero == null) continue;
                    heroList.Add(hero);
                }
            }
        }

        public override void FillCurrentAttributes(IDictionary<AttributeType, double> map)
        {
            // Nothing is added until the captain module is unlocked, whatever the captain's state.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN))
                return;
            if (Captain == null || Captain.CaptainStatus == CaptainStatus.CAPTAIN_UNOBTAINED)
            {
                return;
            }

            var confUpgrade = Captain.UpgradeConf;
            if (confUpgrade == null || confUpgrade.grade_infos == null)
            {
                return;
            }

            //处理将领当前进阶内已经升级的部分
            var bOverMaxGrade = false;
            // Every grade below the current one counts in full: its upgrade attributes and all its
            // level-up steps. A grade past the table counts every entry of the table as a full
            // grade.
            var mGrade = Captain.grade;
            // Example: with five grade entries, grade 7 is clamped to 5. All five entries are
            // added in full, and the method returns before the partial step.
            if (mGrade >= confUpgrade.grade_infos.Length)
            {
                bOverMaxGrade = true;
                mGrade = confUpgrade.grade_infos.Length;
            }

            for (var i = 0; i < mGrade; ++i)
            {
                var confGrade = Config.Get<ConfCaptainGrade>(confUpgrade.grade_infos[i], true);
                if (confGrade == null)
                    continue;
                if (confGrade.upgrade_attrs != null && confGrade.upgrade_attrs.Length > 0)
                {
                    AddAttributes(map, confGrade.upgrade_attrs);
                }

                var confLvAttrs = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGrade.levelup_attributes_id, true);
                if (confLvAttrs != null && confLvAttrs.levelup_attrs != null)
                {
                    foreach (var attr in confLvAttrs.levelup_attrs)
                    {
                        AddAttributes(map, attr.attrs);
                    }
                }
            }

            if (bOverMaxGrade)
            {
                return;
            }

            // Example: at grade 2, entries 0 and 1 are added in full above; here, entry 2's
            // upgrade attributes are added in full.
            var confGradeUp = Config.Get<ConfCaptainGrade>(confUpgrade.grade_infos[Captain.grade], false);
            if (confGradeUp == null)
            {
                return;
            }

            if (confGradeUp.upgrade_attrs != null && confGradeUp.upgrade_attrs.Length > 0)
            {
                AddAttributes(map, confGradeUp.upgrade_attrs);
            }

            var confLvUpAttrs = Config.Get<ConfCaptainGradeLevelUpAttribute>(confGradeUp.levelup_attributes_id, true);
            if (confLvUpAttrs == null || confLvUpAttrs.levelup_attrs == null)
            {
                return;
            }

            var attrsCur = confLvUpAttrs.levelup_attrs;
            var attrsLen = attrsCur.Length;
            // Level caps how many steps of the current grade count. Level 3 with five steps adds
            // steps 0 to 2, while level 8 adds all five.
            if (attrsLen > Captain.level)
            {
                attrsLen = Captain.level;
            }

            for (var i = 0; i < attrsLen; ++i)
            {
                AddAttributes(map, attrsCur[i].attrs);
            }
        }

        protected override void StripOffReferences()
        {
            Captain = null;
        }
    }
}
