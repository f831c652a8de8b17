/*
 * Draws a name label and health bar over one fighting character and keeps it positioned over the
 * character's model. A SetCharacter overload, for a hero or for an NPC, picks one of the prepared
 * detail variants and decides whether the name and bar show. It then calls _SetTitleDetail, which
 * activates only that variant, sizes the bar and lays out the segment marks. After that, LateTick
 * runs each frame to update visibility, HP and shield fill, and the mark layout. LateTick reads
 * _target and _title without null checks, so a SetCharacter call must come before the first tick.
 */
using System;
using UnityEngine;
using Client.Character;
using Client.StageUnits;
using Client;
using Metadata;
using Unique;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightCharacterTitle : MonoBehaviour
    {
        /// <summary>
        /// Moves this object to follow the target's model transform; _SetTitleDetail initialises it
        /// and Recycle clears it.
        /// </summary>
        private TransformFollower2D _follower = new TransformFollower2D();

        public enum BloodBarType
        {
            NormalMonster,
            EliteMonster,
            Player,
            ConvoyAlly,
        }

        public GUIFightCharacterTitleDetail normalMonster;

        public GUIFightCharacterTitleDetail eliteMonster;

        public GUIFightCharacterTitleDetail allyMonster;

        public GUIFightCharacterTitleDetail player;

        public GUIFightCharacterTitleDetail breakable;

        public GUIFightCharacterTitleDetail convoyAlly;

        /// <summary>
        /// Global switch shared by every title: while false, LateTick hides each title whatever its
        /// target's state.
        /// </summary>
        public static bool EnableTitle = true;

        private Character _target;

        private GUIFightCharacterTitleDetail _title;
        /// <summary>
        /// Last HP share seen and the Time.time when it changed, used by LateTick to hide idle
        /// monster bars.
        /// </summary>
        private float _prevHPValue;
        private float _prevHPChangeTime = 0;

        /// <summary>
        /// Player and ConvoyAlly bars never auto-hide; the other types hide after the idle time.
        /// </summary>
        private BloodBarType _type;

        private bool _showBloodBar;

        private bool _active = true;

        /// <summary>
        /// HP covered by one segment at setup, e.g. 1000 max HP with 5 marks gives 200; LateTick
        /// divides the current total by it to see how many marks are needed.
        /// </summary>
        private float _hpPerMark;

        /// <summary>
        /// Mark count currently laid out, clamped to 3..10; it may be fractional, since LateTick
        /// passes totalHP / _hpPerMark.
        /// </summary>
        private float _preMarkCount;


        /// <summary>
        /// Sets up the title for a hero; the name, bar and type-icon rules live in IsShowName,
        /// ShowHeroBloodBar and ShowHeroTypeIcon.
        /// </summary>
        public void SetCharacter(Hero target)
        {
            _target = target;
            _type = BloodBarType.Player;

            bool showName = IsShowName();
            bool showBloodBar = ShowHeroBloodBar(target);

            RefreshHeroBloodBarSprite(target);

            float bloodLen = target.Data.Conf.bloodBarLength;
            // At least 3 marks; _SetTitleDetail also caps the count at 10.
            int markCount = Mathf.Max(target.Data.Conf.bloodBarMarkCount, 3);
            string typeSprite = target.Data.Conf.feature_icon_sprite;
            _SetTitleDetail(player, showName, showBloodBar, bloodLen, markCount, typeSprite);
        }

        /// <summary>
        /// Only detaches the follower; the target and bar state remain until the next SetCharacter.
        /// </summary>
        public void Recycle()
        {
            _follower.Clear();
        }


        /// <summary>
        /// Colours the name by camp and picks the bar sprite; it is public so the sprite can be set
        /// again for a hero already shown.
        /// </summary>
        public void RefreshHeroBloodBarSprite(Hero hero)
        {
            if (hero == null) return;

            string spriteName; 
            if (hero.Camp == EffectCampType.Bad)
            {
                spriteName = Config.fight.ui.enemyHeroBloodBarColorSprite;
                player.lblName.SetColorEx(ColorPaletteTool.GetColor("fight.dynamic.playername.bad"));
            }
            else
            {
                player.lblName.SetColorEx(ColorPaletteTool.GetColor("fight.dynamic.playername.good"));

                // The host's own hero counts as the local leader, or in a co-op battle any hero
                // owned by the host player; other friendly heroes get the assistant sprite.
                bool isHostHero = hero == Singleton<HeroManager>.Instance.GetHostLeader() ||
                    (StageManager.Instance.IsCoopBattle() && 
                    hero.GetOwnerPlayer() == PlayerManager.Instance.GetHostPlayer());

                if (isHostHero)
                    spriteName = Config.fight.ui.currentHeroBloodBarColorSprite;
                else
                    spriteName = Config.fight.ui.assistantHeroBloodBarColorSprite;
            }
            player.sprHP.SetSpriteEx(spriteName);
        }

        /// <summary>
        /// Sets up the title for an NPC by choosing a detail variant and _type from its monster
        /// type and camp.
        /// </summary>
        public void SetCharacter(NPC target)
        {
            _target = target;

            NPCTemplate npcData = target.TemplateData;
            bool showName = npcData.showName;
            // NPCs without monster template data never show a bar.
            bool showBloodBar = target.MonsterTemplateData != null ? target.MonsterTemplateData.showBloodBar : false;
            float bloodLen = npcData.Present.bloodBarLength;
            int markCount = Mathf.Max(npcData.Present.bloodBarMarkCount, 3);

            GUIFightCharacterTitleDetail title = normalMonster;

            // Passed as the type icon; since ShowHeroTypeIcon returns true for non-heroes, it
            // shows whenever it is non-empty and the variant has spType.
            string typeSprite = npcData.Present.eliteMonsterBloodBarSprite;

            SummonedMonster summonedMonster = target.stageUnit as SummonedMonster;
            if (summonedMonster != null && summonedMonster.GetMasterObjectData().type == Unique.StageUnits.UnitType.UnitTypeHero)
            {
                //宠物临时被改成boss的血量类型，看起来像英雄血条，是设计需求
                _type = BloodBarType.Player;
                title = player;
                Hero owner = Singleton<HeroManager>.Instance.GetHero(summonedMonster.GetMasterObjectData().EncodeInstanceId());
                if (owner.Camp == EffectCampType.Bad)
                {
                    player.lblName.SetColorEx(ColorPaletteTool.GetColor("fight.dynamic.playername.bad"));
                    player.sprHP.SetSpriteEx(Config.fight.ui.enemyHeroBloodBarColorSprite);
                }
                else
                {
                    player.lblName.SetColorEx(ColorPaletteTool.GetColor("fight.dynamic.playername.good"));
                    player.sprHP.SetSpriteEx(Config.fight.ui.assistantHeroBloodBarColorSprite);
                }
            }
            else
            {

                // A summoned monster takes its type from its monster master instead of its own
                // template: Ally if the master is an ally, otherwise Monster.
                var monsterType = target.TemplateData.monsterType;
                if (summonedMonster != null)
                {
                    Monster ownerMonster = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetStageUnit(summonedMonster.GetMasterObjectData()) as Monster;
                    if (ownerMonster != null)
                    {
                        if (ownerMonster.npc.IsAlly())
                        {
                            monsterType = MonsterType.Ally;
                        }
                        else
                        {
                            monsterType = MonsterType.Monster;
                        }
                    }
                }

                // Types not listed leave title as normalMonster and _type unchanged from its
                // previous value, which is NormalMonster on a new instance.
                switch (monsterType)
                {
                    case MonsterType.Monster:
                        _type = BloodBarType.NormalMonster;
                        if (target.Camp == EffectCampType.Good)
                            title = allyMonster;
                        break;
                    case MonsterType.BOSS:
                    case MonsterType.EliteMonster:
                        _type = BloodBarType.EliteMonster;
                        title = eliteMonster;
                        if (target.Camp == EffectCampType.Good)
                        {
                            title = allyMonster;
                        }
                        break;
                    case MonsterType.Ally:
                        _type = BloodBarType.EliteMonster;
                        title = allyMonster;
                        break;
                    // Convoy and guard allies get the ConvoyAlly type, so LateTick never
                    // auto-hides their bars.
                    case MonsterType.ConvoyAlly:
                    case MonsterType.GuardAlly:
                        _type = BloodBarType.ConvoyAlly;
                        title = convoyAlly;
                        break;
                    case MonsterType.Breakable:
                        _type = BloodBarType.EliteMonster;
                        title = breakable;
                        break;
                }
            }

            _SetTitleDetail(title, showName, showBloodBar, bloodLen, markCount, typeSprite);
        }
        /// <summary>
        /// Shared setup for both overloads; _target must already be set because the follower and HP
        /// reads use it.
        /// </summary>
        private void _SetTitleDetail(GUIFightCharacterTitleDetail title, bool showName, bool showBloodBar, float bloodBarLength, int markCount, string icon = null)
        {
            markCount = Mathf.Min(markCount, 10);
            // Hiding every child first ensures only the chosen variant stays visible when the same
            // title is reused for another character.
            NGUITools.SetActiveChildren(gameObject, false); //默认状态下，子节点都是false

            title.gameObject.SetActiveEx(true);

            // The title tracks the model's transform, raised by the character's title height, and
            // its size stays between the configured minimum and maximum.
            _follower.Init(
              transform,
              Singleton<UnityStageModelViewSystem>.Instance.GetView(_target).GetSimpleTransform(),
              _target.GetTitleHeight() * Vector3.up,
              true,
              Config.fight.ui.bloodbarMaxSize,
              Config.fight.ui.bloodbarMinSize);

            // Starts the idle timer from setup, so a monster bar that never changes HP hides after
            // timeToHideBloodBar.
            _prevHPValue = (float)_target.GetCurrentHP(false);
            _prevHPChangeTime = Time.time;

            _title = title;
            _title.goName.SetActiveEx(showName);
            _title.goHP.SetActiveEx(showBloodBar);

            if (showName)
            {
                _title.lblName.SetTextEx(GetName());
            }

            _showBloodBar = showBloodBar;

            if (showBloodBar)
            {
                Vector3 newScale = title.goHP.transform.localScale;     //初始化的时候按怪物等级修改血条长度
                newScale.x = bloodBarLength;
                // Height is three quarters of the length but at least 1, e.g. length 2 gives 1.5
                // and length 1 gives 1.
                newScale.y = Mathf.Max(bloodBarLength * 0.75f, 1);
                title.goHP.transform.localScale = newScale;

                _title.sldHP.value = (float)_target.GetCurrentHP(false);

                // The shield bar starts hidden; LateTick shows it only while a buff absorbs
                // damage.
                _title.sldShieldBar.SetActiveEx(false);
                if(_title.spType != null)
                {
                    _title.spType.SetActiveEx(ShowHeroTypeIcon() && !icon.IsNullOrEmpty());
                    if (ShowHeroTypeIcon() && !icon.IsNullOrEmpty())
                        _title.spType.SetSpriteEx(icon);
                }


                _AlignMark(markCount);
                // Fixes the HP per segment at setup; later shield changes alter the mark count
                // rather than this value.
                _hpPerMark = (float)(_target.GetHPMax() / markCount);
                _title.sprHP.SetDirty();
            }
        }

        /// <summary>
        /// Spreads count marks evenly across the HP sprite, cloning the first child of hpMark when
        /// too few exist, so hpMark must have at least one child.
        /// </summary>
        private void _AlignMark(float count)
        {
            if (_title.hpMark == null) return;

            // Clamps the count to 3..10; a fractional count like 5.5 activates 6 marks, because
            // the loop below keeps every index below 5.5 active.
            _preMarkCount = count < 3 ? 3 : count;

            _preMarkCount = Mathf.Min(10, _preMarkCount);

            if (_preMarkCount <= 0)
            {
                _title.hpMark.SetActiveEx(false);
            }
            else
            {
                Transform root = _title.hpMark.transform;
                // A NaN width would put every mark at NaN; the sprite is updated once and the
                // result logged before the layout goes on.
                if (float.IsNaN(_title.sprHP.width))
                {
                    _title.sprHP.Update();
                    LogMan.Error("{0}.width is NaN, after update width is {1}", _title.sprHP.name, _title.sprHP.width);
                }
                // Marks sit at width/(count+1) steps, e.g. width 120 with 5 marks gives 20, so
                // they fall at 20, 40, 60, 80 and 100, leaving equal gaps at both ends.
                float firstMarkOffset = _title.sprHP.width / (_preMarkCount + 1);

                int childCount = root.childCount;
                if (childCount < _preMarkCount)
                {

                    Transform first = root.GetChild(0);
                    for (int i = childCount; i < _preMarkCount; i++)
                    {
                        GameObject go = GameObject.Instantiate(first.gameObject);
                        // Clones only get parent, rotation and scale here; the loop below
                        // positions them.
                        go.transform.parent = root;
                        go.transform.localRotation = Quaternion.identity;
                        go.transform.localScale = Vector3.one;
                    }
                }
                // Extra children beyond the count are hidden rather than destroyed, so they can be
                // reused when the count rises.
                for (int i = 0; i < root.childCount; ++i)
                {
                    Transform child = root.GetChild(i);
                    child.gameObject.SetActiveEx(i < _preMarkCount);
                    child.localPosition = new Vector3(firstMarkOffset * (i + 1), 0.0f, 0.0f);
                }

            }
        }

        /// <summary>
        /// Per-frame update: works out visibility, auto-hides idle monster bars, fills HP and
        /// shield, and moves the title over the model.
        /// </summary>
        public void LateTick()
        {
            if (!_active) return;

            // The title stays hidden during the BORN state and while the model is invisible or not
            // rendered.
            bool visible = _target.Visible && _target.Render && _target.GetFSMState() != CharacterFSMStateType.BORN && EnableTitle;
            bool showBloodBar = _showBloodBar;
            if (_type != BloodBarType.Player && _type != BloodBarType.ConvoyAlly && visible && _showBloodBar)
            {
                float curHP = (float)_target.GetCurrentHP(false);
                // GetCurrentHP(false) is the share of max HP, never above 1, so the bar shows
                // until HP has not changed for the idle time below.
                showBloodBar = curHP.CompareTo(1) != 1;

                // Any HP change restarts the idle timer; e.g. with a 3 s hide time, a hit at t=10
                // keeps the bar shown until t=13.
                if (!(curHP - _prevHPValue).IsZero())
                {
                    _prevHPValue = curHP;
                    _prevHPChangeTime = Time.time;
                }
                else if (Time.time - _prevHPChangeTime > Config.fight.ui.timeToHideBloodBar)
                {
                    showBloodBar = false;
                }
            }

            // Visibility is applied every frame, so the whole title, follower included, stays off
            // while the target is hidden.
            gameObject.SetActive(visible);
            if (visible)
            {
                _title.goHP.SetActiveEx(showBloodBar);

                if (showBloodBar)
                {
                    double totalHP = _target.GetHPMax();
                    BuffProcessor bp = _target.GetBuffProcessor();
                    bool showDamageShieldBar = bp.CanSuckDamage();
                    _title.sldShieldBar.SetActiveEx(showDamageShieldBar);
                    if (showDamageShieldBar)
                    {
                        // Shield left is max minus damage absorbed so far. Taking max HP 1000,
                        // current HP 600, max shield 300 and 100 absorbed, totalHP becomes 1200,
                        // the shield slider 800/1200 ≈ 0.67 and the HP slider 600/1200 = 0.5.
                        long maxShield = bp.GetMaxSuckDamage();
                        long curShield = bp.GetSuckDamage();
                        double curShieldPercent = (maxShield - curShield) + _target.GetCurrentHP(true);
                        totalHP = totalHP + (maxShield - curShield);
                        float sldShieldbarValue = (float)(curShieldPercent / totalHP);
                        _title.sldShieldBar.SetSliderValueEx(sldShieldbarValue);
                    }

                    _title.sldHP.value = (float)(_target.GetCurrentHP(true) / totalHP);

                    // With shield the total can cover more segments, e.g. 1200 / 200 = 6 marks
                    // instead of 5; a zero total falls back to 3.
                    float preHPMarkCount = (float)(totalHP.IsZero() ? 3 : totalHP / _hpPerMark);

                    // Layout is redone only when the count changes, not every frame.
                    if (!preHPMarkCount.EqualsEx(_preMarkCount))
                    {
                        _AlignMark(preHPMarkCount);
                    }


                }

                // Repositioning runs only while visible.
                _follower.LateTick();
            }
        }

        /// <summary>
        /// Heroes only: in co-op only the leader's name shows; elsewhere only the hero owned by the
        /// dungeon's recommended player, when that player is spawned, gets a name.
        /// </summary>
        private bool IsShowName()
        {
            if (_target == null) return false;

            if (StageManager.Instance.IsCoopBattle() && _target is Hero)
            {
                Hero hero = _target as Hero;
                return hero.IsLeader();
            }
            else
            {
                if (Singleton<DataRun>.Instance.dungeons.curDungeon != null)
                {
                    if (Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player_spawn &&
                        Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null)
                    {
                        if (_target.IsHero())
                        {
                            Hero heroCharacter = _target as Hero;
                            PlayerId playerID = new PlayerId(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player.roleid);
                            if (heroCharacter.GetOwnerPlayerRoleID() == playerID)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the owner player's name for heroes in co-op, and appends the shared monster level
        /// to NPC names in co-op boss battles, e.g. "NameLv12".
        /// </summary>
        private string GetName()
        {
            if (_target == null) return "";

            string tp_name = _target.GetCharacterData().Name;

            if (StageManager.Instance.IsCoopBattle() && _target is Hero)
            {
                Hero hero = _target as Hero;
                tp_name = hero.GetOwnerPlayer().Name;
            }

            if (StageManager.Instance.IsCoopBossBattle() && _target is NPC)
            {
                tp_name = string.Format("{0}Lv{1}", _target.GetCharacterData().Name, Bean<CoopBattleMan>.Instance.monsterInfo.monsterLevel);
            }

            return tp_name;
        }

        /// <summary>
        /// The recommended player's heroes never show a bar; outside co-op, without room data, or
        /// outside a BossFight room every hero does; in a BossFight room only the host's heroes do.
        /// </summary>
        private bool ShowHeroBloodBar(Hero hero)
        {
            if (hero == null) return false;

            if (Singleton<DataRun>.Instance.dungeons.curDungeon != null)
            {
                if (Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player_spawn &&
                    Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null)
                {
                    var tp_recommend_player_id = new PlayerId(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player.roleid);
                    if (hero.GetOwnerPlayerRoleID() == tp_recommend_player_id)
                    {
                        return false;
                    }
                }
            }

            if (!StageManager.Instance.IsCoopBattle())
                return true;

            if (Singleton<DataRun>.Instance.roomData == null)
                return true;

            if (Singleton<DataRun>.Instance.roomData.roomType != RoomType.BossFight)
                return true;

            if (hero.GetOwnerPlayerRoleID() == PlayerManager.Instance.GetHostPlayer().PlayerID)
                return true;

            return false;
        }

        /// <summary>
        /// The type icon shows for non-heroes and outside co-op; in co-op only on the host player's
        /// heroes.
        /// </summary>
        private bool ShowHeroTypeIcon()
        {
            if (_target == null) return false;
            if (!(_target is Hero)) return true;

            if (!StageManager.Instance.IsCoopBattle()) return true;

            Hero hero = _target as Hero;
            return hero.GetOwnerPlayerRoleID() == PlayerManager.Instance.GetHostPlayer().PlayerID;
        }

        /// <summary>
        /// While inactive, LateTick returns at once, so the title is not re-shown or moved until
        /// SetActive(true).
        /// </summary>
        public void SetActive(bool active)
        {
            _active = active;
            gameObject.SetActive(active);
        }

		public bool IsHero()
		{
			return _target != null && _target is Hero;
		}
    }
}
