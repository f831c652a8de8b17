/*
 * Renders one hero relation as a list row: a name label, a description label and a row of icons,
 * one per related id. OnItemDataUpdated stores the HeroRelationData and returns early when it has
 * no hero. Otherwise it marks the row active or inactive and queues SetContent through
 * DelayExecuteTool. SetContent turns the relation type into an index from 0 to 6 that picks both
 * the description builder made in OnStart and the icon renderer inside GUIHeroRelationIcon; index
 * 6 hands off to Lua. Clicking an icon stores its slot in IconIndex_ and switches on the type
 * saved by SetContent to open a matching info dialog.
 */
using CALTAVIA.Unity;
using System;
using System.Text;
using System.Collections.Generic;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIHeroRelationGroup : UIListItem
    {
        /// <summary>
        /// One icon slot of the row. Each ShowAs method fills the icon and darkens it when the
        /// related thing is missing, locked or not owned, and every path that shows the icon ends
        /// by setting its alpha to 1.
        /// </summary>
        [Serializable]
        public class GUIHeroRelationIcon
        {
            public UIUnifiedIcon icon;

            public void HideAll()
            {
                // Slots are hidden by setting alpha to 0. SetContent calls this on every slot
                // first, so slots beyond the relation's id count stay invisible.
                icon.SetAlphaEx(0);
            }

            public void ShowAsHero(int id, HeroRelationData data)
            {
                // When the lookup gives null, the config comes straight from the table and the
                // icon is darkened below.
                DataHero fakeHero = Bean<HeroMan>.Instance.GetHeroByCfgId(id);
                ConfHero confHero = null != fakeHero ? fakeHero.Conf : Config.Get<ConfHero>(id);

                // 英雄还未解锁时，为置灰状态
                bool isDarken = !IsDataHeroExists(data.Hero) || null == fakeHero;

                // show icon here.
                icon.Show(confHero);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void ShowAsSkill(int id, HeroRelationData data)
            {
                // Here id is a skill slot index on the owning hero, not a skill id.
                HeroSkillData hsk = HeroUtils.GetSkillDataBySlotIndex(data.Hero, id);
                bool isDarken;

                // A slot the hero lacks hides this icon and is logged through LogMan.Crash instead
                // of drawing an empty icon.
                if (null == hsk)
                {
                    icon.SetAlphaEx(0);
                    LogMan.Crash("Hero:{0}, bad skill slotIndex:{1} in hero relation!", data.Hero.Name, id);
                    return;
                }

                // Darkened when the row has no hero or the skill in that slot is still locked.
                isDarken = !IsDataHeroExists(data.Hero) || !hsk.IsUnlocked;
                
                icon.ShowEx(hsk);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void ShowAsEidolon(int id, HeroRelationData data)
            {
                // 取得该关联的神灵
                ConfEidolon confEidolon = Config.Get<ConfEidolon>(id);

                // 没有解锁的技能置灰
                bool isDarken = !IsDataHeroExists(data.Hero) || !Bean<EidolonMan>.Instance.IsEidonlonUnlockById(id);

                // show icon here.
                icon.Show(confEidolon);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void ShowAsTreasure(int id, HeroRelationData data)
            {
                DataHero hero = data.Hero;
                // The troop index is used only in the local branch below, where TreasureMan checks
                // equipping by troop position rather than by hero.
                int heroIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);

                ConfItemTreasure conf = Config.Get<ConfItemTreasure>(id);

                // 没有解锁的技能置灰
                bool isDarken;
                // When the shown hero data is not the host's, only the remote hero data decides,
                // and the icon is lit exactly when that hero carries the treasure.
                if (IsDataHeroExists(data.Hero) && !Bean<HeroMan>.Instance.IsHostHeroData)
                {
                    isDarken = !Bean<HeroMan>.Instance.RemoteHeroData.IsTreasureOnHero(data.Hero, id);
                }
                else
                {
                    // In the local branch, which is also taken when there is no hero, the icon is
                    // darkened only if the bag holds none and it is not equipped at heroIndex.
                    // Owning one copy is enough to light it.
                    isDarken = Bean<ItemMan>.Instance.GetCount(BagType.TREASURE_PACK, conf.id) <= 0 && !Bean<TreasureMan>.Instance.IsEquippedOnHeroById(heroIndex, id);
                }

                // show icon here.
                icon.Show(conf);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void ShowAsEquipment(int id, HeroRelationData data)
            {
                DataHero hero = data.Hero;

                // 没有解锁的技能置灰
                ConfItemEquipment conf = Config.Get<ConfItemEquipment>(id);
                bool isDarken;
                // Same remote-versus-local rule as for treasures, with EquipmentMan checking by
                // hero instead of by troop index.
                if (IsDataHeroExists(data.Hero) && !Bean<HeroMan>.Instance.IsHostHeroData)
                {
                    isDarken = !Bean<HeroMan>.Instance.RemoteHeroData.IsEquipmentOnHero(data.Hero, id);
                }
                else
                {
                    isDarken = Bean<ItemMan>.Instance.GetCount(BagType.EQUIPMENT_PACK, conf.id) <= 0 && !Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id);
                }

                // show icon here.
                icon.Show(conf);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void ShowAsGem(int id, HeroRelationData data)
            {
                DataHero hero = data.Hero;
                ConfItemGem conf = Config.Get<ConfItemGem>(id);

                // 没有解锁的技能置灰
                bool isDarken;
                if (IsDataHeroExists(data.Hero) && !Bean<HeroMan>.Instance.IsHostHeroData)
                {
                    isDarken = !Bean<HeroMan>.Instance.RemoteHeroData.IsGemOnHero(data.Hero, id);
                } else {
                    // Unlike equipment, the local check accepts any gem of the same series, so a
                    // same-series gem on the hero lights the icon.
                    isDarken = Bean<ItemMan>.Instance.GetCount(BagType.GEM_PACK, conf.id) <= 0 && !Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(hero, id);
                }

                // With host data, a worn gem of the same id or series replaces the configured gem
                // in the icon. For example, a relation listing one gem while the hero wears
                // another of its series shows the worn one. isDarken is not recomputed.
                if (Bean<HeroMan>.Instance.IsHostHeroData)
                {
                    if (Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(data.Hero, id))
                    {
                        DataItemGem dataEquipedGem = Bean<ItemGemMan>.Instance.GetEquippedOnHeroById(data.Hero, id);
                        conf = dataEquipedGem.GemConf;
                    }
                }

                // show icon here.
                icon.Show(conf);
                icon.SetDarken(isDarken);
                icon.SetAlphaEx(1);
            }

            public void Show(int callIndex, int id, HeroRelationData data)
            {
                // callIndex must be 0 to 6 in exactly this order, matching setDescriptionFuncs in
                // the outer class; any other value throws IndexOutOfRangeException. The delegate
                // array is rebuilt on every call.
                Action<int, HeroRelationData>[] functors = new Action<int, HeroRelationData>[]{ShowAsHero, ShowAsSkill, ShowAsEidolon, ShowAsTreasure, ShowAsEquipment, ShowAsGem, ShowByLua};
                functors[callIndex](id, data);
            }

            void ShowByLua(int id, HeroRelationData data)
            {
                // Types without a C# renderer are drawn by the Lua side under _ShowByLua, which
                // receives the same id and data.
                this.CallLua("_ShowByLua", id, data);
            }
        }

        public UILabel relation_name;
        public UILabel relation_desc;
        /// <summary>
        /// Fixed slots from the scene. A relation with more ids than slots shows only its first
        /// relationIcons.Length ids.
        /// </summary>
        public GUIHeroRelationIcon[] relationIcons;
        /// <summary>
        /// Computed by RefreshItem and read later by the skill and eidolon description builders to
        /// decide whether the level numeral is added to the title.
        /// </summary>
        private bool isRelationActive = false;

        public HeroRelationData data;

        /// <summary>
        /// Built in InitEventHandler during OnStart and indexed by SetContent, so SetContent
        /// running before OnStart would throw NullReferenceException.
        /// </summary>
        private System.Action[] setDescriptionFuncs;

        /// <summary>
        /// Relation type of the last filled row. SetContent stores it only when at least one id is
        /// shown, and OnClickIcon switches on it.
        /// </summary>
        ConfHeroRelation.HeroRelationType HeroRelationType_;

        /// <summary>
        /// Slot of the last clicked icon, read by the OnClick handlers. SetContent also overwrites
        /// it while looping, leaving the last slot index.
        /// </summary>
        public int IconIndex_ = 0;

        void ResetData()
        {
            // Labels start empty. The description builders leave them untouched when no relation
            // attribute is found.
            relation_desc.SetTextEx(string.Empty);
            relation_name.SetTextEx(string.Empty);
        }

        protected override void OnStart()
        {
            ResetData();
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            for(int i = 0, iu = relationIcons.Length; i < iu; ++i)
            {
                var lvIcon = relationIcons[i].icon;
                // A fresh local per iteration is needed because the for variable i is shared by
                // all iterations, so every handler would otherwise see its final value.
                int index = i;
                lvIcon.OnClickIcon += delegate { OnClickIcon(index); };
            }

            // Entry order must match GUIHeroRelationIcon.Show: hero, skill, eidolon, then index 3
            // (treasure) and index 4 (equipment), which both use the equipment text keys, then gem
            // and Lua.
            setDescriptionFuncs = new System.Action[]{
                () => CommonSetDescription("ui.hero.relation.desc.hero", "ui.hero.relation.desc.hero.for.captain"), 
                () => SetSkillDescription ("ui.hero.relation.desc.skill", "ui.hero.relation.desc.skill.for.captain"), 
                () => SetEidolonDescription("ui.hero.relation.desc.eidolon", "ui.hero.relation.desc.eidolon.for.captain"), 
                () => CommonSetDescription("ui.hero.relation.desc.equipment", "ui.hero.relation.desc.equipment.for.captain"), 
                () => CommonSetDescription("ui.hero.relation.desc.equipment", "ui.hero.relation.desc.equipment.for.captain"), 
                () => SetGemDescription(), 
                () => CallLuaSetDescription()
            };

        }

        void CallLuaSetDescription()
        {
            this.CallLua("_SetLuaDescription");
        }

       private void OnClickIcon(int index)
       {
           IconIndex_ = index;
           // Types without a case here, such as HRT_SUPER_WEAPON, go to the Lua click handler.
           switch (HeroRelationType_) {
               case ConfHeroRelation.HeroRelationType.HRT_HERO:
                   OnClickHero();
                   return;
               case ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT:
                   OnClickEquipment();
                   return;
               case ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH:
                   OnClickSkill();
                   return;
               case ConfHeroRelation.HeroRelationType.HRT_EIDOLON:
                   OnClickEidolon();
                   return;
               case ConfHeroRelation.HeroRelationType.HRT_TREASURE:
                   OnClickTreasure();
                   return;
               case ConfHeroRelation.HeroRelationType.HRT_GEM:
                   OnClickGem();
                   return;
               default:
                   OnClickLua();
                   return;
           }
           
       }

        void OnClickLua()
        {
            this.CallLua("_OnIconClick");
        }

        private void OnClickHero()
        {
            int realIndex = IconIndex_;
            // Clicks on slots past the configured id count, or on a relation of another type, are
            // ignored; the same guard opens each click handler.
            if(realIndex >= data.Conf.ids.Length)
                return;

            CALTAVIA.ConfHeroRelation.HeroRelationType type = data.Conf.type;
            if(type != CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_HERO)
                return;        

            int heroCfgId = data.Conf.ids[realIndex];

            // Without an owning hero the dialog opens from the config id. Otherwise the related
            // hero comes from the troop or assist list, or a fake hero is built from the config
            // id, so the dialog always gets a DataHero.
            if(!IsDataHeroExists(this.data.Hero)) {
                HeroTool.OpenHeroInfoDialog(heroCfgId);
            }
            else {
                DataHero relatHero = Bean<HeroMan>.Instance.GetHeroInTroopOrAssistByCfgId(heroCfgId);
                if(relatHero == null) relatHero = Bean<HeroMan>.Instance.CreateFakeHero(heroCfgId);
                HeroTool.OpenHeroInfoDialog(relatHero);
            }
        }

        private void OnClickGem()
        {
            int realIndex = IconIndex_;
            if(realIndex >= data.Conf.ids.Length)
                return;

            CALTAVIA.ConfHeroRelation.HeroRelationType type = data.Conf.type;
            if(type != CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_GEM)
                return;        

            int heroGemId = data.Conf.ids[realIndex];

            if(!IsDataHeroExists(data.Hero))
            {
                GemTool.OpenGemInfoFromConfId(heroGemId);
            }
            else 
            {
                // A worn gem of the same id or series opens its bag instance by uuid, so the
                // dialog shows the gem actually worn. Anything else falls back to the config view.
                if(Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(data.Hero, heroGemId))
                {
                    DataItemGem dataGem = Bean<ItemGemMan>.Instance.GetEquippedOnHeroById(data.Hero, heroGemId);
                    GemTool.OpenGemInfoFromBag(dataGem.uuid);
                } else {
                    GemTool.OpenGemInfoFromConfId(heroGemId);
                }
            }
        }

        private void OnClickEquipment()
        {
            int realIndex = IconIndex_;
            if(realIndex >= data.Conf.ids.Length)
                return;

            CALTAVIA.ConfHeroRelation.HeroRelationType type = data.Conf.type;
            if(type != CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT)
                return;        

            int equipCfgId = data.Conf.ids[realIndex];
            DataHero hero = data.Hero;

            // With no owning hero, or when the item is not equipped on it, the shop view opens by
            // config id. Only an equipped item opens its bag entry by uuid.
            if(!IsDataHeroExists(data.Hero)) {
                EquipmentTool.OpenEquipmentInfoFromShop(equipCfgId);
            }
            else {
                if(Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, equipCfgId))
                {
                    long uuid = Bean<EquipmentMan>.Instance.GetEquippedOnHeroById(hero, equipCfgId);
                    EquipmentTool.OpenEquipmentInfoFromBag(uuid);
                } else {
                    EquipmentTool.OpenEquipmentInfoFromShop(equipCfgId);
                }
            }
        }

        private void OnClickSkill()
        {
        }

        private void OnClickEidolon()
        {
        }

        private void OnClickTreasure()
        {
            int realIndex = IconIndex_;

            if(realIndex >= data.Conf.ids.Length) {
                return;
            }

            CALTAVIA.ConfHeroRelation.HeroRelationType type = data.Conf.type;
            if(type != CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_TREASURE) {
                return;
            }

            int treasureCfgId = data.Conf.ids[realIndex];

            // Same pattern as equipment. Here TreasureMan is asked by hero, while ShowAsTreasure
            // checks equipping by troop index.
            if(!IsDataHeroExists(this.data.Hero)) {
                TreasureTool.OpenTreasureInfoWithInfo(treasureCfgId);
            }
            else {
                if(Bean<TreasureMan>.Instance.IsEquippedOnHeroById(data.Hero, treasureCfgId)) {
                    DataItemTreasure dataTreasure = Bean<TreasureMan>.Instance.GetEquippedOnHeroById(data.Hero, treasureCfgId);
                    TreasureTool.OpenTreasureInfoFromBag(dataTreasure);
                } else {
                    TreasureTool.OpenTreasureInfoWithInfo(treasureCfgId);
                }
            }
        }

        public override bool IsRightItemForData(object d)
        {
            // Lets the list bind only HeroRelationData to this row.
            return d is HeroRelationData;
        }

        private static bool IsDataHeroExists(DataHero h)
        {
            return h != null;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            data = (HeroRelationData)d;

            // With no hero the row is left as it was: the active state, labels and icons are not
            // refreshed.
            if (!IsDataHeroExists(data.Hero))
            {
                return;
            }

            // 主城和其它地方使用不同的数据源时，调用此方法重新刷新UI
            RefreshItem();

    		// SetContent is deferred under the HeroDetailInfoRalation tag. Until it runs, the row
    		// stays at the 0.99 alpha set by RefreshItem.
    		DelayExecuteTool.Add(DelayExecuteTool.Tag.HeroDetailInfoRalation, () => SetContent(), false);
        }

        void RefreshItem()
        {
            // Stays at 0.99 until the deferred SetContent sets it to 1.
            widget.SetAlphaEx(0.99f);

            // A hero with uuid 0 counts as absent here, so its relation is shown inactive even
            // though data.Hero is not null.
            bool isHeroExists = (data.Hero.uuid != 0);
            if (isHeroExists)
            {
                // In group mode the row is active when any of the group's linked relations is
                // active for the hero. The loop stops at the first active link: with links 11, 12,
                // 13 and only 12 active, it checks 11 and 12.
                if (data.OnlyShowGroupName)
                {
                    int[] relIds = data.Group.hero_link_ids;
                    int idsLength = relIds.Length;
                    isRelationActive = false;

                    for(int i = 0; i < idsLength; ++i)
                    {
                        isRelationActive |= Bean<HeroMan>.Instance.IsHeroRelationActive(data.Hero, relIds[i]);
                        if(isRelationActive)
                            break;
                    }
                }
                else
                {
                    isRelationActive = Bean<HeroMan>.Instance.IsHeroRelationActive(data.Hero, data.Conf.id);
                }
            } 
            else {
                isRelationActive = false;
            }

            // Inactive relations darken both labels.
            relation_name.SetDarkenColorEx(!isRelationActive);
            relation_desc.SetDarkenColorEx(!isRelationActive);
        }

        void SetContent()
        {
            CALTAVIA.ConfHeroRelation.HeroRelationType type = data.Conf.type;

            // Only the entry for the current type is non-zero, so the sum gives a 1-based type
            // code: HRT_HERO 1, skill 2, eidolon 3, treasure 4, equipment 5, gem 6, and 0 for any
            // other type.
            int[] IdxOffset = {type == ConfHeroRelation.HeroRelationType.HRT_HERO ? 1 : 0,
                               type == ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH ? 2 : 0,
                               type == ConfHeroRelation.HeroRelationType.HRT_EIDOLON ? 3 : 0,
                               type == ConfHeroRelation.HeroRelationType.HRT_TREASURE ? 4 : 0,
                               type == ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT ? 5 : 0,
                               type == ConfHeroRelation.HeroRelationType.HRT_GEM ? 6 : 0,
                               };

            int iconIdx = 0;

            foreach(int j in IdxOffset)
            {
                iconIdx += j;
            }

            // Converts to 0-based, so HRT_EQUIPMENT gives 5 - 1 = 4. Any other type gives -1 and
            // is sent to index 6, the Lua path.
            --iconIdx;

            if(iconIdx < 0)
                iconIdx = 6;

            // The same index picks the description builder here and the icon renderer in the loop
            // below.
            setDescriptionFuncs[iconIdx]();

            // set id here

            int iuSlot = relationIcons.Length;
            int[] ids = data.Conf.ids;
            int iuId = ids.Length;

            for(int j = 0; j < iuSlot; ++j)
            {
                // Every slot is hidden first, so slots past ids.Length stay blank when a row is
                // reused with fewer ids.
                relationIcons[j].HideAll();
                // IconIndex_ holds the slot being filled while its renderer runs, and the last
                // slot index afterwards.
                IconIndex_ = j;

                if(j >= iuId)
                    continue;

                int id = ids[j];

                HeroRelationType_ = type;
                relationIcons[j].Show(iconIdx, id, data);
            }
            
            widget.SetAlphaEx(1f);
        }

        void SetSkillDescription(string labelKey, string labelKeyForCaptain)
        {
            // Skill names come from the hero's skill slots, so this builder passes the hero while
            // the others pass null.
            string name = GetCombinedName(data.Conf.type, data.Hero, data.Conf.ids);

            ConfHeroRelation.RelationAttr attr = Bean<HeroMan>.Instance.GetMostMatchedOrBasicHeroRelationAttr(data.Hero, data.Conf.id);

            if(attr != null) {
                // The shown level is need_lv minus one: need_lv 3 gives GetRomanNumber(2). The
                // eidolon builder uses need_lv unchanged.
                string need_lv_roman = CommonTools.GetRomanNumber(attr.need_lv - 1);

                // The numeral is added to the title only while the relation is active, using
                // isRelationActive from RefreshItem.
                string roman = isRelationActive ? need_lv_roman : string.Empty;
                string labeled = string.Format("{0}{1}", data.Conf.Name, roman);

                // The captain text gets only the attribute description. The normal text also gets
                // the combined names and the numeral.
                string desc = data.Conf.IsCaptainConditionSatisfied ? Locale.L(labelKeyForCaptain, attr.Description) : Locale.L(labelKey, name, need_lv_roman, attr.Description);

                relation_name.SetTextEx(labeled);
                relation_desc.SetTextEx(desc);
            }
        }

        void SetEidolonDescription(string labelKey, string labelKeyForCaptain)
        {
            string name = GetCombinedName(data.Conf.type, null, data.Conf.ids);

            ConfHeroRelation.RelationAttr attr = Bean<HeroMan>.Instance.GetMostMatchedOrBasicHeroRelationAttr(data.Hero, data.Conf.id);

            if(attr != null) {
                // No minus one here: need_lv 3 gives GetRomanNumber(3). The numeral appears only
                // in the title, not among the description arguments.
                string need_lv_roman = CommonTools.GetRomanNumber(attr.need_lv);
                string roman = isRelationActive ? need_lv_roman : string.Empty;
                string labeled = string.Format("{0}{1}", data.Conf.Name, roman);

                string desc = data.Conf.IsCaptainConditionSatisfied ? Locale.L(labelKeyForCaptain, attr.Description) : Locale.L(labelKey, name, attr.Description);

                relation_name.SetTextEx(labeled);
                relation_desc.SetTextEx(desc);
            }
        }

        public void CommonSetDescription(string labelKey, string labelKeyForCaptain)
        {
            // The title is set even when no attribute is found; only the description depends on
            // attr.
            relation_name.SetTextEx(data.Conf.Name);
            string name = GetCombinedName(data.Conf.type, null, data.Conf.ids);

            ConfHeroRelation.RelationAttr attr = Bean<HeroMan>.Instance.GetMostMatchedOrBasicHeroRelationAttr(data.Hero, data.Conf.id);

            if(attr != null) {
                string desc = data.Conf.IsCaptainConditionSatisfied ? Locale.L(labelKeyForCaptain, attr.Description) : Locale.L(labelKey, name, attr.Description);

                relation_desc.SetTextEx(desc);
            }
        }

        void SetGemDescription()
        {
            // More than one gem id picks the suit wording, one id the single-gem wording. This
            // matches GetCombinedName, which names the suit when there are several ids.
            if(data.Conf.ids.Length > 1)
            {
                CommonSetDescription("ui.hero.relation.desc.gem.equipment.suit", "ui.hero.relation.desc.gem.equipment.suit.for.captain");
            } else {
                CommonSetDescription("ui.hero.relation.desc.gem.equipment.single", "ui.hero.relation.desc.gem.equipment.single.for.captain");
            }
        }

        /// <summary>
        /// Returns the related items' display names joined by commas for the description text, or
        /// empty when ids is null or empty.
        /// </summary>
        private string GetCombinedName(CALTAVIA.ConfHeroRelation.HeroRelationType type, DataHero hero, int[] ids)
        {
            if(ids == null || ids.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            switch(type)
            {
                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_HERO:
                    foreach(int id in ids)
                    {
                        ConfHero conf = Bean<HeroMan>.Instance.GetRealHeroConfig(id);
                        if(conf != null)
                        {
                            sb.AppendFormat("{0},", conf.NameWithColor);
                        }
                    }

                    // Each name is written with a trailing comma and the last character is cut
                    // off. Math.Max keeps the length at 0 when no config was found. For example,
                    // two heroes give "A,B," and return "A,B".
                    return sb.ToString(0, Math.Max(0, sb.Length - 1));

                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT:
                    foreach(int id in ids)
                    {
                        ConfItemEquipment conf = Config.Get<ConfItemEquipment>(id);
                        if(conf != null)
                            sb.AppendFormat("{0},", conf.NameWithColor);
                    }
                    return sb.ToString(0, Math.Max(0, sb.Length - 1));

                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_GEM:
                    // Only the first id's config is read. One id names that gem; several ids name
                    // the suit of the first gem, coloured by that gem's quality.
                    ConfItemGem gemConf = Config.Get<ConfItemGem>(ids[0]);
                    if(gemConf != null)
                    {
                        if(ids.Length == 1) 
                        {
                            sb.Append(gemConf.NameWithColor);
                        }
                        else 
                        {
                            ConfItemGemSuit suitConf = Config.Get<ConfItemGemSuit>(gemConf.suit_id);

                            if(suitConf != null)
                                sb.Append(QualityColorTool.GetColoredStrFromQuality(suitConf.GetName(), gemConf.quality));
                        }
                    }

                    return sb.ToString();
                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_EIDOLON:
                    foreach(int id in ids)
                    {
                        ConfEidolon conf = Config.Get<ConfEidolon>(id);
                        if(conf != null)
                            sb.AppendFormat("{0},", conf.Name);
                    }
                    return sb.ToString(0, Math.Max(0, sb.Length - 1));

                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH:
                    // Skill names need the hero's skill list, so a null hero gives empty text.
                    if(hero == null)
                        return string.Empty;

                    List<HeroSkillData> skills = hero.AllSkillData;
                    foreach(int id in ids)
                    {
                        // ids are slot indexes here, and slots the hero lacks are skipped.
                        int idx = skills.FindIndex(x => x != null && x.SlotIndex == id);
                        if(idx >= 0)
                        {
                            HeroSkillData hsk = skills[idx];
                            ConfSkill conf = Config.Get<ConfSkill>(hsk.SkillId);
                            sb.AppendFormat("{0},", conf.Name);
                        }
                    }
                    return sb.ToString(0, Math.Max(0, sb.Length - 1));

                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_TREASURE:
                    foreach(int id in ids)
                    {
                        ConfItemTreasure conf = Config.Get<ConfItemTreasure>(id);
                        if(conf != null)
                            sb.AppendFormat("{0},", conf.NameWithColor);
                    }
                    return sb.ToString(0, Math.Max(0, sb.Length - 1));

                //协翼
                case CALTAVIA.ConfHeroRelation.HeroRelationType.HRT_SUPER_WEAPON:
                    // Lua returns an arbitrary object, and anything other than a string counts as
                    // no name.
                    object result = this.CallLuaReturnObject("_GetCombinedName", type, hero, ids);

                    if(result != null && result is string) {
                        return result as string;
                    }
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }
    }
}
