using CALTAVIA.Fight;
using FFVector3 = CALTAVIA.FFVector3;
using FFRotation = CALTAVIA.FFRotation1;
using Unique.StageUnits;
using Unique;
using Client.Character;

namespace Client.StageUnits
{
    public class HeroUnit : BattleStageUnit
    {
        readonly bool selectable = false;
        public HeroUnit(FightCore core, bool selectable)
            :
                base(core)
        {
            this.selectable = selectable;
        }

        protected override void _InitialseImpl()
        {
            this.Character = HeroManager.Instance.GetHero(UnitTypeHelper.EncodeInstanceId(ObjectData));
#if !SERVER_LOGIC
            this.Character.SetStageUnit(this);
#endif
            this.Character.SetName(_GetDisplayInfo());
            this.Character.SetEnable(CharacterViewFlag.SelectCollider, this.selectable);
        }

        public override void Suicide()
        {
            if (!this.Character.HPIsZero())
            {
                this.Character.SetHP(0);
            }
        }

        protected override void _DestroyImpl()
        {
            if (Character != null &&
                ReferenceEquals(Character.stageUnit, this))
            {
                if (CurrentSpeakerId == Character.ID)
                {
                    CurrentSpeakerId = 0;
                }
                Character.SetStageUnit(null);
            }

            this.Character = null;
            base._DestroyImpl();
        }

        protected override void _EnterFight()
        {
            base._EnterFight();
            if (CurrentSpeakerId == Character.ID)
            {
                CurrentSpeakerId = 0;
            }

            if (CurrentSpeakerId == 0)
            {
                var conf = hero.Data.Conf;
                if (FightRandomMan.RandomShowDlg(this.Character, conf.enter_fight_dialogue_probability, conf.enter_fight_dialogues))
                {
                    // 展示冒泡，这个人就是当前说话英雄啦
                    CurrentSpeakerId = Character.ID;
                }
            }
        }

        protected override void _ExitFight()
        {
            base._ExitFight();
            if (CurrentSpeakerId == Character.ID)
            {
                CurrentSpeakerId = 0;
            }

            if (CurrentSpeakerId == 0)
            {
                var conf = hero.Data.Conf;
                if (FightRandomMan.RandomShowDlg(this.Character, conf.exit_fight_dialogue_probability, conf.exit_fight_dialogues))
                {
                    // 展示冒泡，这个人就是当前说话英雄啦
                    CurrentSpeakerId = Character.ID;
                }
            }
        }

        private static int CurrentSpeakerId = 0;

        public Hero hero
        {
            get
            {
                return Character as Hero;
            }
        }

        public override Unique.StageUnits.UnitType type
        {
            get
            {
                return Unique.StageUnits.UnitType.UnitTypeHero;
            }
        }

        public override int GetTemplateID()
        {
            if (hero != null && hero.Data != null)
            {
                return hero.Data.Conf.id;
            }

            return 0;
        }
    }
}
