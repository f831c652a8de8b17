namespace Client.StageUnits
{
    using Client.Character;
    using Unique;
    using Unique.StageUnits;
    using CALTAVIA.Fight;
    using CALTAVIA;
    using Metadata;
    using UnitType = Unique.StageUnits.UnitType;

    /// <summary>
    /// A vehicle on the stage (a plane, a cart …): the unit of a Vehicle character made from its
    /// VehicleTemplate, that the LoadPassenger action loads the characters standing in its shape
    /// into.
    /// </summary>
    public class VehicleUnit : BattleStageUnit
    {
        private readonly VehicleTemplate template;

        public VehicleUnit(FightCore core, VehicleUnitMetaData meta) : base(core)
        {
            this.template = Config.Get<VehicleTemplate>(meta.vehicleTemplateId);
        }

        public Vehicle Vehicle
        {
            get { return Character as Vehicle; }
        }

        public override UnitType type
        {
            get { return UnitType.UnitTypeVehicle; }
        }

        protected override void _InitialseImpl()
        {
            int characterId = StageUnitManager.Instance.GetCharacterID(this.type, this.UnitId);
            DataCharacterSkin skin = CharacterSkinManager.Instance.SetSkinForScene(template);
            Character = new Vehicle(core, characterId, _GetDisplayInfo(), template, skin);
            this.Character.SetStageUnit(this);
        }

        protected override string _GetDisplayInfo()
        {
            return template.GetDisplayInfo() + "_" + UnitId;
        }

        /// <summary>
        /// Whether the character stands within the vehicle's shape, taken about the vehicle's
        /// position.
        /// </summary>
        public bool Loadable(Client.Character.Character character)
        {
            if (template.shapeData == null) return false;
            MathUtility.IShape shape = template.shapeData.CreateInstance();
            return shape != null && MathUtility.PointInRegion(character.Position - GetPosition(), shape);
        }
    }
}
