using CALTAVIA.Fight;
using FFVector3 = CALTAVIA.FFVector3;
using FFRotation = CALTAVIA.FFRotation1;
using Unique.StageUnits;
using Unique;
using Client.Character;

namespace Client.StageUnits
{
    public class PetUnit : BattleStageUnit
    {
        readonly bool selectable = false;
        private BattleStageUnit masterUnit;
        private int templateId = 0;
        private int star = 0;
        private string name = "pet";

        public PetUnit(FightCore core, BattleStageUnit master, bool selectable, int confId, int star, string name)
            :
                base(core)
        {
            this.selectable = selectable;
            this.masterUnit = master;
            this.templateId = confId;
            this.star = star;
            this.name = name;
        }

        protected override void _InitialseImpl()
        {
            this.Character = PetManager.Instance.SpawnPet(masterUnit.Character, UnitTypeHelper.EncodeInstanceId(this.ObjectData), this.name, templateId, star);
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

        protected override void _TickImpl(float deltaTime)
        {
            base._TickImpl(deltaTime);
        }

        protected override void _DestroyImpl()
        {
            if(Character!=null &&
                ReferenceEquals(Character.stageUnit, this))
            {
                if (CurrentSpeakerId == Character.ID)
                {
                    CurrentSpeakerId = 0;
                }
                Character.SetStageUnit(null);
                PetManager.Instance.DestroyPet(pet);
                this.Character = null;
            }
        }

        private static int CurrentSpeakerId = 0;

        public Pet pet
        {
            get
            {
                return Character as Pet;
            }
        }

        public override Unique.StageUnits.UnitType type
        {
            get
            {
                return Unique.StageUnits.UnitType.UnitTypePet;
            }
        }      
    }
}
