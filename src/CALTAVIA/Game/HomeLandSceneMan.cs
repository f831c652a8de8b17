/*
 * Handles entering and leaving the homeland stage and relays homeland player events to subscribers
 * through its FFAction fields. Entering records and broadcasts the homeland owner, then either
 * changes stage from the main city or moves the heroes to the stage's birth point. Leaving chooses
 * the city stage from task-based conditions. Other methods read the decoration config tables into
 * lists, sorting where noted, and create decoration models and boss views.
 */
using System.Collections.Generic;
using Client;
using LANRAREL;
using System;
using Client.Character;
using Metadata;

namespace CALTAVIA.Game
{
    public class HomeLandSceneMan : Bean<HomeLandSceneMan>
    {
        /// <summary>
        /// Subscribers are optional; each broadcast checks for null before invoking.
        /// </summary>
        public FFAction OnOwnerChanged = null;
        public FFAction<LANRAREL.Realm.GPlayer> OnPlayerAppear = null;
        public FFAction<long> OnPlayerDisappear = null;
        public FFAction<long, LANRAREL.Realm.GPosition> OnPlayerPositionChange = null;

        /// <summary>
        /// Whose homeland is being visited; EnterMyScene sets it to PlayerId.Self, which
        /// OwnerIsSelf checks.
        /// </summary>
        private PlayerId owner = PlayerId.Empty;

        public override void OnInit()
        {

        }

        public bool CanEnterScene()          //当前场景是否允许进入家园场景
        {
            // False both outside the main city and when already in the homeland, which sends
            // EnterScene to its else branch.
            return Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity && !IsInHomeLand();
        }

        public void EnterMyScene()
        {
            EnterScene(PlayerId.Self);
        }

        public void EnterScene(PlayerId player)
        {
            // Nothing happens, not even the owner change, while the homeland module is locked.
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HOMELAND_SYSTEM))
            {
                owner = player;
                // The owner is broadcast before the stage change, so listeners learn the new owner
                // first.
                BroadCastOwnerChanged();
                if (CanEnterScene())
                {
                    Singleton<Game>.Instance.ChangeStage(Config.homelandsceneconst.stageId);
                }
                else
                {
                    // If the player is already in the homeland, the heroes are moved to its birth
                    // point. Otherwise GetBirthPosition yields FFVector3.zero.
                    HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
                    hostPlayer.SetPositionOfAllHero(GetBirthPosition());
                }
            }
        }

        public void LeaveScene()
        {
            if (IsInHomeLand())
            {
                ConfCity city = Config.city;
                int newStageId = city.default_stage_id;
                if (city.city_change_conditions != null)
                {
                    int count = city.city_change_conditions.Length;
                    // The loop runs backwards and each finished condition overwrites the choice,
                    // so the lowest-index finished entry wins. With [task A → 10, task B → 20]:
                    // both finished gives 10, only B gives 20, and none gives default_stage_id.
                    for (int i = count - 1; i >= 0; i--)
                    {
                        if (Bean<TaskMan>.Instance.IsTaskFinished(city.city_change_conditions[i].finished_task_id))
                        {
                            newStageId = city.city_change_conditions[i].stage_id;
                        }
                    }
                }
                Singleton<Game>.Instance.ChangeStage(newStageId);
            }
        }

        public void BroadCastOwnerChanged()
        {
            if (OnOwnerChanged != null)
                OnOwnerChanged();
        }

        public void BroadCastPlayerEnter(LANRAREL.Realm.GPlayer player)
        {
            if (player != null)
            {
                // Before notifying, the player's scene and position are overwritten with the
                // homeland stage and its birth point. Null players are ignored.
                player.sceneId = Config.homelandsceneconst.stageId;
                player.position = NetDataUtil.ToGPosition(GetBirthPosition());
                if (OnPlayerAppear != null)
                    OnPlayerAppear(player);
            }
        }

        public void BroadCastPlayerDisappear(long roleId)
        {
            if (OnPlayerDisappear != null)
                OnPlayerDisappear(roleId);
        }

        public void BroadCastPlayerPositionChange(long roleId, LANRAREL.Realm.GPosition position)
        {
            if (OnPlayerPositionChange != null)
                OnPlayerPositionChange(roleId, position);
        }

        public Unique.Model AddDecorationModel(int id)
        {
            ConfHomeLandDecorationItem decoItem = Config.Get<ConfHomeLandDecorationItem>(id);
            // Returns null for an unknown decoration id.
            if (decoItem == null)
                return null;

            ConfModel modelConf = Config.Get<ConfModel>(decoItem.model_id);
            ModelInfo modelInfo = ModelInfo.Create(
                modelConf,
                    true,
                    false,
                    PrefabQuality.High);
            return Unique.ModelManager.Instance.CreateModel(
                Unique.ResourceGameObjectTag.Gadget,
                    modelInfo);
        }

        public CALTAVIA.Fight.CharacterView ShowBoss(int model_id)
        {
            NPCPresentTemplate npcDisplayCfg = Config.Get<NPCPresentTemplate>(model_id);
            if (npcDisplayCfg == null)
                return null;

            CALTAVIA.Fight.CharacterView view = new CALTAVIA.Fight.CharacterView(Unique.ResourceGameObjectTag.NPC, "MonsterBoss");
            view.Visible = true;
            view.LoadModel(ModelInfo.GetMainModelInfo(npcDisplayCfg.ViewID));

            ConfCharacterView confCV = Config.Get<ConfCharacterView>(npcDisplayCfg.ViewID);
            // Falls back to the "idle" action when no stand action is configured for the view.
            if (confCV == null || confCV.actions == null || string.IsNullOrEmpty(confCV.actions.stand_action))
                view.PlayGFXAction("idle");
            else
                view.PlayGFXAction(confCV.actions.stand_action);

            return view;
        }

        public List<ConfHomeLandDecorationPaper> GetAllPaper()
        {
            List<ConfHomeLandDecorationPaper> ret = new List<ConfHomeLandDecorationPaper>();
            // Values are copied in the dictionary's enumeration order, without sorting.
            IEnumerator<ConfHomeLandDecorationPaper> it = Config.ReadFullDict<ConfHomeLandDecorationPaper>().Values.GetEnumerator();
            while (it.MoveNext())
            {
                ret.Add(it.Current);
            }
            return ret;
        }

        public List<ConfHomeLandDecorationItem> GetAllDecorationItem()
        {
            List<ConfHomeLandDecorationItem> ret = new List<ConfHomeLandDecorationItem>();
            IEnumerator<ConfHomeLandDecorationItem> it = Config.ReadFullDict<ConfHomeLandDecorationItem>().Values.GetEnumerator();
            while (it.MoveNext())
            {
                ret.Add(it.Current);
            }
            return ret;
        }

        public ConfHomeLandDecorationItem GetDecorationItemById(int id)
        {
            return Config.Get<ConfHomeLandDecorationItem>(id);
        }

        public List<ConfHomeLandDecorationItem> GetDecorationItemByIdList(int[] idlist)
        {
            List<ConfHomeLandDecorationItem> ret = new List<ConfHomeLandDecorationItem>();
            for (int i = 0; i < idlist.Length; i++)
            {
                ret.Add(GetDecorationItemById(idlist[i]));
            }
            if (ret.Count > 0)
            {
                // Sorts by quality descending, then by id ascending. For example, (q3,id5),
                // (q5,id9), (q3,id2) becomes (q5,9), (q3,2), (q3,5).
                ret.Sort(delegate (ConfHomeLandDecorationItem x, ConfHomeLandDecorationItem y)
                {
                    if (x.quality > y.quality)
                    {
                        return -1;
                    }
                    else if (x.quality == y.quality)
                    {
                        if (x.id > y.id)
                            return 1;
                        else if (x.id == y.id)
                            return 0;
                        else
                            return -1;
                    }
                    else
                    {
                        return 1;
                    }
                });
                return ret;
            }
            else
                return null;
        }

        public List<ConfHomeLandDecorationValue> GetAllDecorationValueConf()
        {
            List<ConfHomeLandDecorationValue> ret = new List<ConfHomeLandDecorationValue>();
            IEnumerator<ConfHomeLandDecorationValue> it = Config.ReadFullDict<ConfHomeLandDecorationValue>().Values.GetEnumerator();
            while (it.MoveNext())
            {
                ret.Add(it.Current);
            }
            // Sorts by id ascending.
            ret.Sort(delegate (ConfHomeLandDecorationValue x, ConfHomeLandDecorationValue y)
            {
                if (x.id > y.id)
                    return 1;
                else if (x.id == y.id)
                    return 0;
                else
                    return -1;
            });
            return ret;
        }

        public bool OwnerIsSelf()
        {
            return this.owner == PlayerId.Self;
        }

        public bool IsInHomeLand()
        {
            // Requires a current stage whose id equals the configured homeland stage id.
            return CALTAVIA.Fight.StageManager.Instance.CurrentStage != null && IsInHomeLand(CALTAVIA.Fight.StageManager.Instance.CurrentStageID);
        }

        private bool IsInHomeLand(int stageId)
        {
            return stageId == Config.homelandsceneconst.stageId;
        }

        public FFVector3 GetBirthPosition()
        {
            if (IsInHomeLand() && CALTAVIA.Fight.StageManager.Instance.CurrentStage != null)
            {
                return CALTAVIA.Fight.StageManager.Instance.CurrentStage.GetStageBirthPosition();
            }

            // Outside the homeland there is no stage birth point, so zero is returned.
            return FFVector3.zero;
        }
    }
}
