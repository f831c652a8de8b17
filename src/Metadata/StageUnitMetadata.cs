/*
 * Data classes for stage units and for the NPC and vehicle templates read from XML.
 * StageUnitMetadata gives units their identity by id and type, clones through a factory method,
 * and builds display info from a template. Subclasses supply both the factory and the template.
 * StageUnitStatusTemplate decides whether a status applies by checking runtime managers, combining
 * the checks as either any-of or all-of. The remaining classes only carry serialized fields.
 */
using System;
using System.Xml.Serialization;
using Unique.StageUnits;
using CALTAVIA;

namespace Metadata {
    /// <summary>
    /// XmlInclude lets XmlSerializer read and write these derived types wherever the base type is
    /// declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(AreaUnitMetadata))]
    [XmlInclude(typeof(CameraAreaUnitMetadata))]
    [XmlInclude(typeof(GadgetMetadata))]
    [XmlInclude(typeof(MonsterBirthPointMetadata))]
    [XmlInclude(typeof(NormalMonsterMetadata))]
    [XmlInclude(typeof(WormholeUnitMetadata))]
    [XmlInclude(typeof(VehicleUnitMetaData))]
    [XmlInclude(typeof(MonsterGroupBirthPointMetadata))]
    public class StageUnitMetadata {
        public int id; // for client, unique within dungeon
        public int group; // for client, only used to group units in the outliner
        public StageUnitMetadataType type;
        public FFVector3 position;
        public FFVector3 orientation; // {pitch, yaw, roll}

        /// <summary>
        /// Only id and type decide equality; position, orientation and group are ignored.
        /// GetHashCode uses the same two fields.
        /// </summary>
        public override bool Equals(object obj) {
            StageUnitMetadata other = obj as StageUnitMetadata;
            if (other == null)
                return false;
            return this.id == other.id && this.type == other.type;
        }

        public override int GetHashCode() {
            // For example, id 5 with a type value of 3 gives 6.
            return this.id ^ (int)this.type;
        }

        public ObjectMeta ToObjectMeta() {
            ObjectMeta objectMeta = new ObjectMeta();
            objectMeta.metaType = this.type;
            objectMeta.id = this.id;
            return objectMeta;
        }

        public virtual StageUnitMetadata Clone() {
            // The base CreateInstance returns null, so every type that calls Clone must override
            // it. Otherwise the next line throws NullReferenceException.
            StageUnitMetadata stageUnitMetaData = this.CreateInstance();
            stageUnitMetaData.id = this.id;
            stageUnitMetaData.group = this.group;
            stageUnitMetaData.type = this.type;
            stageUnitMetaData.position = this.position;
            stageUnitMetaData.orientation = this.orientation;
            return stageUnitMetaData;
        }

        /// <summary>
        /// Returns id, group and template text, or null when the unit has no template.
        /// </summary>
        public virtual string[] GetDisplayInfo() {
            IDisplayInfoTemplate template = GetTemplate();
            if (template != null) {
                return new string[] {
                    id.ToString (),
                    group.ToString (),
                    template.GetDisplayInfo ()
                };
            }
            else {
                return null;
            }
        }

        public T GetTemplate<T>() where T : DisplayInfoTemplate {
            // Gives null when there is no template or it is not a T.
            return this.GetTemplate() as T;
        }

        public virtual IDisplayInfoTemplate GetTemplate() {
            return null;
        }

        protected virtual StageUnitMetadata CreateInstance() {
            return null;
        }

        public virtual UnitType ToObjectType() {
            return UnitType.UnitTypeNone;
        }
    }

    [Serializable]
    public class StageUnitStatusTemplate : Template {
        public Unique.StageUnits.UnitType unitType = UnitType.UnitTypeTalkingNPC;

        [Optional, RefID(dict = typeof(ConfDungeon))]
        public int stageID;
        public int unitId;

        [Optional]
        public NPCStatus status;
        public ConditionOperation operation;

        public float priovity;

        [Optional, RefID(dict = typeof(ConfDungeon))]
        public int passedStageID;

        [Optional, RefID(dict = typeof(ConfTask))]
        public int taskID;

        [Optional]
        public TaskConditionStatus taskStatus;

        [Optional]
        public int level;

        [Optional]
        public bool needJoinFaction;

        [Optional, RefID(dict = typeof(ConfTask))]
        public int stepTaskId;

        [Optional]
        public int step;

        [Optional]
        public TaskStepStatus stepTaskStatus;

        public bool hasTimeSpan;
        [Optional]
        public SerializableTimeSpan timeFrom;
        [Optional]
        public SerializableTimeSpan timeTo;

        [Optional]
        public ModuleName moduleName;

        [Optional]
        public bool hasDateTime;

        [Optional]
        public DateTime dateTimeFrom;

        [Optional]
        public DateTime dateTimeTo;

        [Optional, RefID(dict = typeof(NPCPresentTemplate))]
        public int cosplay_npc_id; //自定义角色场景中NPC表现id

        [Optional]
        public int cosplay_group_id; //自定义角色所在group id， 卡牌描述中会利用custom数据编辑器进行配置

        [Optional, RefID(dict = typeof(ConfActivity))]
        public int activity_id;

        [Optional]
        public string lua_class_name;

        [Optional]
        public string lua_func_name;

        [Optional]
        public int lua_func_param1;

        public bool IsComplete() {
            // If either the dungeon or the task manager is missing, the status counts as met
            // without checking anything.
            if (Bean<DungeonMan>.Instance == null || Bean<TaskMan>.Instance == null)
                return true;
            // Every check returns true when its field keeps its default, so under ONEOFTHEM any
            // unused check makes the result true. Both branches short-circuit. An operation
            // outside these two returns true.
            switch (this.operation) {
                case ConditionOperation.ONEOFTHEM:
                    return
                        this.CheckCondition1()
                        || this.CheckCondition2()
                        || this.CheckCondition3()
                        || this.CheckCondition4()
                        || this.CheckCondition5()
                        || this.CheckCondition6()
                        || CheckCondition7()
                        || CheckCondition8()
                        || CheckCondition9()
                        || CheckCondition10()
                        || CheckCondition12();
                case ConditionOperation.ALL:
                    return
                        this.CheckCondition1()
                        && this.CheckCondition2()
                        && this.CheckCondition3()
                        && this.CheckCondition4()
                        && this.CheckCondition5()
                        && this.CheckCondition6()
                        && CheckCondition7()
                        && CheckCondition8()
                        && CheckCondition9()
                        && CheckCondition10()
                        && CheckCondition12();
            }
            return true;
        }

        bool CheckCondition1() {
            // passedStageID 0 turns this check off.
            return (passedStageID == 0) || Bean<DungeonMan>.Instance.IsFinished(passedStageID);
        }

        bool CheckCondition2() {
            return (taskID == 0) || Bean<TaskMan>.Instance.IsTaskInStatus(taskID, taskStatus);
        }

        bool CheckCondition3() {
            // level 0 turns the check off. Otherwise the role's level must be at least this value;
            // for example, level 10 passes at 10 and fails at 9.
            return (level == 0) || (Bean<RoleMan>.Instance.GetLevel() >= level);
        }

        bool CheckCondition4() {
            return (!needJoinFaction) || Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction;
        }

        bool CheckCondition5() {
            // With stepTaskStatus ACCEPTED, the step must be working. With any other status it
            // must not be working.
            return (stepTaskId == 0) || Bean<TaskMan>.Instance.IsStepTaskAndStepWorking(stepTaskId, step) == (stepTaskStatus == TaskStepStatus.ACCEPTED);
        }

        bool CheckCondition6() {
            if (!hasTimeSpan)
                return true;
            string s = Bean<TimeMan>.Instance.CurrentServerTime("HH:mm:ss");
            // Server time is read as a time of day. The bounds are exclusive, so a window from
            // 08:00:00 to 20:00:00 fails at exactly 08:00:00. A window whose start is later than
            // its end never matches.
            TimeSpan tsNow = TimeSpan.Parse(s);
            TimeSpan tsFrom = timeFrom.ToTimeSpan();
            TimeSpan tsTo = timeTo.ToTimeSpan();

            double totalSecondsNow = tsNow.TotalSeconds;
            return totalSecondsNow > tsFrom.TotalSeconds && totalSecondsNow < tsTo.TotalSeconds;
        }

        bool CheckCondition7() {
            // A missing module manager counts as unlocked.
            return (moduleName == ModuleName.UnknownModule) || Bean<ModuleMan>.Instance == null
                || Bean<ModuleMan>.Instance.IsModuleUnlocked(moduleName);
        }

        bool CheckCondition8() {
            // && binds tighter than ||, so this reads as not hasDateTime, or (later than start and
            // earlier than end).
            return !hasDateTime || Bean<TimeMan>.Instance.NowIsLaterThan(dateTimeFrom)
                && Bean<TimeMan>.Instance.NowIsEarlierThan(dateTimeTo);
        }

        bool CheckCondition9() {
            // Zero or negative turns this off. Otherwise the role's current change card must equal
            // this id.
            return cosplay_npc_id <= 0 || cosplay_npc_id == Singleton<DataRun>.Instance.role.change_card_id;
        }

        bool CheckCondition10() {
            // Zero or negative turns this check off.
            return cosplay_group_id <= 0 || Bean<RoleMan>.Instance.IsNowChangeNPCMatchElement(cosplay_group_id);
        }

        bool CheckCondition12() {
            // The Lua function is called only when both names are non-empty, with lua_func_param1
            // as its single argument. Its boolean result decides the check.
            return !(!string.IsNullOrEmpty(lua_class_name) && !string.IsNullOrEmpty(lua_func_name))
                || Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(lua_class_name, lua_func_name, new object[] { lua_func_param1 });
        }
    }

    [Serializable]
    public class TalkingNPCTemplate : NPCTemplate {

        [RefID(dict = typeof(NPCPresentTemplate))]
        public int presentId;
        public float idleTime; // play casual actions randomly during idleTime 
        [RefID(dict = typeof(ConfDialogueDB))]
        public int[] dialougeDBs;
        [RefID(dict = typeof(ConfDialogue))]
        public int defaultDialouge;
        [RefID(dict = typeof(ConfTask))]
        public int[] taskIds;

        public NPCAIInfo aiInfo = new NPCAIInfo();
        public float chat_effective_angle01 = 0.5f; // angle 为 180, 面对面可聊天

        public bool isModuleNPC = false;
        public ModuleName module;
        public CmdID uiEntrance;

        [Optional, RefID(dict = typeof(ConfDialogue))]
        public int module_dialog_id;

        [Optional]
        public int activity_id;

        [Locale]
        public string entranceDesc;

        [Optional]
        public int titleShow;

        [Optional]
        public string lua_name;

        [Optional]
        public int custom_id;
    }

    [Serializable]
    public class TalkingNPCPresentTemplate : NPCPresentTemplate {
        [Optional]
        public string[] casualAction;
        public float casualActionPlayInterval;

        [Optional]
        public string talkBegin;
        [Optional]
        public string talkLoop;
        [Optional]
        public string talkEnd;

        public bool isStatic = false;

        public float autoSpeakCD = 5f;
        public float autoSpeakDistance = 2f; // meters

        public bool isForceCameraFocus;

        [Optional]
        public string normalAudio;
        [Optional, Sprite]
        public string moduleIcon;
        [Optional, Locale]
        public string moduleText;

        [Optional]
        public TalkingNPCAutoSpeakTemplate[] autoSpeakPresents;
    }

    [Serializable]
    public class TalkingNPCAutoSpeakTemplate {
        [RefID(dict = typeof(ConfDialogue))]
        public int dialogID = 0;

        [Optional]
        public string actionBegin = "";
        [Optional]
        public string actionLoop = "";
        [Optional]
        public string actionEnd = "";
    }

    [Serializable]
    public class VehicleTemplate : DisplayInfoTemplate
    {
        [Locale("monster_{id}_name")]
        public string name;
        [Bundle]
        public string assetsBundlePath;
        public AreaShapeType shapeType = AreaShapeType.Cube;
        public long move_speed_abs;
        public string born_action;
        public string stand_action;
        public string move_action;
        [RefID(dict = typeof(AITemplate))]
        public int AI;
        public StateData[] states;

        public ShapeMetadata shapeData;

        [Serializable]
        public class StateData
        {
            public int stateID;
            public string animationName;
        }

        public override string GetDisplayInfo()
        {
            // Uses the localized text when the locale table has name as a key, and the raw name
            // otherwise.
            if (Locale.Has(name))
                return Locale.L(name);
            return name;
        }
    }
}
