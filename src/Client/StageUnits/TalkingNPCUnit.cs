/*
 * Sets up a talking NPC unit and hands its interaction hooks either to a Lua class or to built-in
 * behaviour. Initialisation builds and ticks the status first. It then asks StageUnitManager for
 * the character id and NPCManager for the TalkingNPC, links the character to this unit, places it
 * and runs the born step. IsLua is read from the template again on every call, so each hook checks
 * the current lua_name.
 */
namespace Client.StageUnits
{
    using Client.Character;
    using Unique.StageUnits;
    using CALTAVIA.Fight;
    using CALTAVIA;
    using Metadata;
    using FFVector3 = CALTAVIA.FFVector3;
    using FFRotation = CALTAVIA.FFRotation1;
    using UnitType = Unique.StageUnits.UnitType;

    /// <summary>
    /// A story NPC on the stage: a Monster unit whose character is a TalkingNPC, talked to when
    /// the leader interacts with it. A template with a lua_name hands the talk hooks to that Lua
    /// class instead.
    /// </summary>
    public class TalkingNPCUnit : Monster
    {
        public TalkingNPCUnit(FightCore core, int id, int group, FFVector3 position, FFRotation rotation, bool bornVisible = true)
            : base(core, id, group, position, rotation, bornVisible)
        {
        }

        public TalkingNPC talkingNPC
        {
            // Null whenever Character is not a TalkingNPC, including while Character is still
            // null.
            get { return Character as TalkingNPC; }
        }

        public override UnitType type
        {
            get { return UnitType.UnitTypeTalkingNPC; }
        }

        private TalkingNPCTemplate talkTemplate
        {
            get { return template as TalkingNPCTemplate; }
        }

        protected override void _InitialseImpl()
        {
            _status = StageUnitStatus.Create(type, UnitId);
            _TickStatus();

            int characterId = StageUnitManager.Instance.GetCharacterID(this.type, this.UnitId);
            Character = NPCManager.Instance.CreateTalkingNPC(characterId, _GetDisplayInfo(), talkTemplate, true);
            this.Character.SetStageUnit(this);
            Character.Position = initPosition;
            Character.Rotation = initRotation;

            // Runs last, after the position and rotation are set, so the born step starts from the
            // initial pose.
            _InitNPCAndBorn();
        }

        public override void Interact(Character actor)
        {
            if (IsLua)
            {
                // When a Lua class is set, the built-in Talk is skipped entirely, so the Lua
                // Interact must start any talk itself.
                this.CallLua("Interact", actor);
                return;
            }
            talkingNPC.Talk(actor);
        }

        public override float GetInteractRadius()
        {
            // The reach is the configured chat distance plus the NPC's own radius; for example 2 +
            // 0.5 gives 2.5. talkingNPC must be non-null here.
            return Config.roleconst.npc_chat_effective_distance + talkingNPC.Radius;
        }

        public void CloseTo()
        {
            if (IsLua) this.CallLua("CloseTo");
        }

        public void FarAway()
        {
            if (IsLua) this.CallLua("FarAway");
        }

        /// <summary>
        /// True when the Lua class took the selection over, so the usual approach-and-talk is
        /// skipped.
        /// </summary>
        public bool Select()
        {
            // Without Lua this is always false, so selection takes its usual path.
            return IsLua && this.CallLuaReturnBoolean("Select");
        }

        public bool ShowTalkButton()
        {
            // The default is the other way round: without Lua the button always shows, and with
            // Lua the class decides.
            return !IsLua || this.CallLuaReturnBoolean("ShowTalkButton");
        }

        public void SetVisible(bool visible)
        {
            Visible = visible;
        }

        public int GetGroupId()
        {
            return groupId;
        }

        public void AfterCreateGUIName()
        {
            if (IsLua) this.CallLua("AfterCreateGUIName");
        }

        #region lua支持
        public bool IsLua
        {
            // An empty lua_name counts the same as none.
            get { return !string.IsNullOrEmpty(LuaFileName()); }
        }

        public string LuaFileName()
        {
            return talkTemplate == null ? null : talkTemplate.lua_name;
        }

        public int CustomId()
        {
            // Returns 0 when the template is not a TalkingNPCTemplate.
            return talkTemplate == null ? 0 : talkTemplate.custom_id;
        }
        #endregion
    }
}
