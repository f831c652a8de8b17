/*
 * Shows a model in a UI view for three uses: a pet with star-dependent extra effects, a dialogue
 * portrait, or any body, hair, face and weapon set loaded through the static InitDemoPlayer. For
 * dialogue, ShowModel picks the model source from the character model config, applies per-hero
 * placement and switches into dialogue mode. After that, Tick cycles through the configured
 * talking actions with a cooldown between rounds. The two counters, the talking index and the mode
 * field hold the state of that cycle. Destroy takes effect once and also destroys the pet effects
 * collected in gfxs.
 */
using System.Collections.Generic;
using CALTAVIA;

namespace Client.Character
{
    public class DemoModel
    {
        /// <summary>
        /// Waited out before each new round of talking actions.
        /// </summary>
        private Unique.Counter _talkingActionCD = new Unique.Counter(0);
        /// <summary>
        /// Runs for the length of the talking action now playing.
        /// </summary>
        private Unique.Counter _currentActionTimer = new Unique.Counter(0);
        /// <summary>
        /// Index of the next talking action; 0 means a round has finished or has not started, which
        /// is when the cooldown applies.
        /// </summary>
        private int _talkingActionIndex;
        private string[] _talkingActions;
        private DemoModelType type = DemoModelType.FOR_CHARACTER;
        private bool isDestoryed;
        private List<Unique.IGFX> gfxs=new List<Unique.IGFX>();

        private readonly CALTAVIA.Fight.CharacterView view;
        
        /// <summary>
        /// While the index is 0, the cooldown must run out before a round starts. Mid-round the
        /// cooldown is ignored, and each action follows as soon as the previous one's timer runs
        /// out.
        /// </summary>
        private void _TickDialogueModelAction(float deltaTime)
        {
            if (_talkingActions == null || _talkingActions.Length == 0) return;
            if (_talkingActionIndex == 0)
            {
                _talkingActionCD.Increase(deltaTime);
                if (_talkingActionCD.IsExceed())
                {
                    _PlayDialogueTalkingAction(deltaTime);
                }
            }
            else
            {
                _PlayDialogueTalkingAction(deltaTime);
            }
        }

        /// <summary>
        /// When the timer has run out, plays the action at the index, restarts the timer with that
        /// action's length and advances the index with wrap-around; with 3 actions, index 2 goes to
        /// 0. Otherwise it advances the timer, and when the last action of a round ends (index back
        /// at 0) it resets the cooldown so the next round waits.
        /// </summary>
        private void _PlayDialogueTalkingAction(float deltaTime)
        {
            if (_currentActionTimer.IsExceed())
            {
                view.PlayGFXAction(_talkingActions[_talkingActionIndex], 1, 0.2f);
                _currentActionTimer.Redefine(view.GetGFXActionLength(_talkingActions[_talkingActionIndex]));
                _talkingActionIndex = (_talkingActionIndex + 1) % _talkingActions.Length;
            }
            else
            {
                _currentActionTimer.Increase(deltaTime);
                if (_currentActionTimer.IsExceed() && _talkingActionIndex == 0)
                {
                    _talkingActionCD.Reset();
                }
            }
        }

        public DemoModel(string name)
        {
            this.view = new CALTAVIA.Fight.CharacterView(Unique.ResourceGameObjectTag.UI, name);
        }

        public CALTAVIA.Fight.CharacterView View
        {
            get { return this.view; }
        }

        public UnityEngine.Vector3 LocalPosition
        {
            get
            {
                return view.transform.localPosition;
            }
            set
            {
                 view.transform.localPosition = value;
            }
        }

        public float Scale
        {
            get { return view.Scale; }
            set { view.Scale = value; }
        }

        public void SetParent(UnityEngine.Transform parent, bool preserveLocalTransform = false)
        {
            CALTAVIA.Unity.GameObjectUtil.SetParent(view.Root, parent, preserveLocalTransform);
        }
        
        /// <summary>
        /// Unloads everything, builds a skin from the bundle and scale, initialises the view on the
        /// UI model layer, loads the skin and plays idleAction with no fade.
        /// </summary>
        public void ShowPetModel(string bundle, float scale, string idleAction)
        {
            view.UnloadAll();
            var skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(bundle, scale);
            view.InitParam(idleAction, LayerConstants.UIModelLayer, 1.0f, CALTAVIA.GfxEffectType.None);
            view.Load(skin);
            view.PlayGFXAction(idleAction, 1, 0);
        }

        /// <summary>
        /// Nothing is shown for an unknown petId. star 0 shows the bare pet, and star n uses
        /// stars[n-1].
        /// </summary>
        public void ShowPetModel(int petId,int star)
        {
            var confPet = Config.Get<ConfPet>(petId);
            if (confPet != null)
            {
                ShowPetModel(confPet.model, confPet.scale, confPet.stand_action);
                if(star!=0&&view!=null&&confPet!=null&&confPet.stars!=null)
                {
                    // A star above the configured count keeps the model but adds no effects; for
                    // example, star 4 with 3 stars returns here.
                    if (star > confPet.stars.Length)
                        return;
                    var starId = confPet.stars[star - 1];
                    var confStar=Config.Get<ConfPetStar>(starId);
                    if (confStar == null)
                    {
                        LogMan.Warning("pet star {0} not exit!!!", starId);
                        return;
                    }
                    if(confStar.extra_gfxes!=null)
                    {
                        for (int i = 0; i < confStar.extra_gfxes.Length; i++)
                        {
                            var eg = confStar.extra_gfxes[i];
                            // Each extra effect plays on its bone and is kept in gfxs so Destroy
                            // can remove it.
                            var attachedGfx=view.PlayGFX(eg.bundle,999999,999999,eg.bone,true);
                            gfxs.Add(attachedGfx);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unloads first, so a null config leaves an empty view. The config's stand action can be
        /// replaced by the recommended player's skin through the ref parameter before InitParam
        /// uses it.
        /// </summary>
        public void ShowModel(ConfModelForDialogue config, bool onLeft)
        {
            view.UnloadAll();
            if (config == null)return;
            string standAction = config.GetStandAction();
            var confModel = Config.Get<ConfCharacterModel>(config.modelID);
            if (confModel != null) ShowModel(confModel, ref standAction);
            view.InitParam(standAction, LayerConstants.UIModelLayer, 1.0f, GfxEffectType.None);
            _talkingActionCD.Redefine(config.talking_action_cd);
            // Starting with the cooldown already exceeded makes the first round play immediately
            // instead of after talking_action_cd.
            _talkingActionCD.Exceed();
            _talkingActions = config.talking_actions;
            if (_talkingActions == null || _talkingActions.Length == 0)
            {
                view.PlayGFXAction(standAction, 1.0f, 0);
            }
            else
            {
                _talkingActionIndex = 0;
                _talkingActionCD.Exceed();
                _currentActionTimer.Exceed();
                // With both counters exceeded and the index at 0, ticking with 0 plays the first
                // talking action right away.
                _TickDialogueModelAction(0);
            }
            SetModelOffset(config, confModel, onLeft);
            type = DemoModelType.FOR_DIALOGUE;
        }

        /// <summary>
        /// Finds a hero id from the host player, or else from the current dungeon's recommended
        /// player's avatar. The first offset whose heroId matches sets scale, position and the left
        /// or right yaw, then returns. Without an id or a match, the config's defaults apply.
        /// </summary>
        private void SetModelOffset(ConfModelForDialogue config, ConfCharacterModel confModel, bool onLeft)
        {
            if (confModel != null && config.offsets != null)
            {
                // -1 means no hero was found, which skips the per-hero search.
                int id = -1;
                if (confModel.IsHostPlayer)
                {
                    id =PlayerInfoManager.Instance.GetHostPlayerInfo().HeroId;
                }
                else
                {
                    
                    DataDungeon currentDungeon = Singleton<DataRun>.Instance.dungeons.curDungeon;
                    if (currentDungeon != null && currentDungeon.recommend_player != null)
                    {
                        PlayerId playerId = new PlayerId(currentDungeon.recommend_player.roleid,
                            Bean<ServerMan>.Instance.GetCurrentServerId());
                        Player player = PlayerManager.Instance.GetPlayer(playerId);
                        if (player != null && player.Avatar != null && player.Avatar.Data != null &&
                            player.Avatar.Data.Conf != null)
                        {
                            id = player.Avatar.Data.Conf.id;
                        }
                    }
                }
                if (id!=-1)
                {
                    for (int i = 0; i < config.offsets.Length; i++)
                    {
                        DialogueModelOffset offset = config.offsets[i];
                        if (id == offset.heroId)
                        {
                            view.Scale=offset.scale;
                            view.Root.transform.localPosition =
                                (UnityEngine.Vector3)offset.position_offset;
                            view.Root.transform.localRotation =
                                UnityEngine.Quaternion.Euler(0,onLeft ? offset.y_axis_angel_left:offset.y_axis_angel_right,0);
                            return;
                        }
                    }
                }
            }
            view.Scale=config.scale;
            view.Root.transform.localPosition = (UnityEngine.Vector3)config.position_offset;
            view.Root.transform.localRotation = UnityEngine.Quaternion.Euler(0,
                onLeft ? config.y_axis_angel_left : config.y_axis_angel_right, 0);
        }

        /// <summary>
        /// Checked in the order host player, battle friend, view model, then plain model; only the
        /// battle-friend branch can change standAction.
        /// </summary>
        private void ShowModel(ConfCharacterModel data, ref string standAction)
        {
            if (data.IsHostPlayer)
            {
                ShowHostPlayerModel();
            }
            else if (data.IsBattleFriend)
            {
                ShowRecommendPlayerModel(ref standAction);
            }
            else if (data.IsViewModel)
            {
                ShowViewModel(data);
            }
            else
            {
                ShowNormalModel(data);
            }
        }

        private void ShowViewModel(ConfCharacterModel data)
        {
            var skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(data.ViewID, true, false);
            view.Load(skin);
        }

        private void ShowNormalModel(ConfCharacterModel data)
        {
            InitDemoPlayer(view
                , data.model_path
                , GetHair(data)
                , ModelInfo.Create()
                , data.weapon_id
                );
        }

        /// <summary>
        /// Static so it can fill any view. It unloads, then loads body, hair, face and weapon in
        /// that order; ShowNormalModel passes an empty ModelInfo as the face.
        /// </summary>
        public static void InitDemoPlayer(CALTAVIA.Fight.CharacterView view, string model, ModelInfo hairInfo, ModelInfo faceInfo, int weaponId)
        {
            view.UnloadAll();
            view.LoadModel(model, 1);
            view.LoadChildModel(hairInfo);
            view.LoadChildModel(faceInfo);
            LoadWeapon(view, weaponId);
        }

        /// <summary>
        /// Only positive ids are looked up; an id of 0 or less, or a missing config, loads no
        /// weapon.
        /// </summary>
        private static void LoadWeapon(CALTAVIA.Fight.CharacterView view, int weapon_ID)
        {
            ConfRoleWeapon weaponConf = null;
            if (weapon_ID > 0) weaponConf = Config.Get<ConfRoleWeapon>(weapon_ID);
            if (weaponConf != null) view.LoadWeapon(weaponConf);
        }

        private void ShowRecommendPlayerModel(ref string standAction)
        {
            if (Singleton<DataRun>.Instance.dungeons.curDungeon != null && Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null)
            {
                PlayerInfo player = new PlayerInfo(FightRoleInfo.CreateOthersRoleInfo(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player, false));
                if (player != null)
                {
                    var skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(player, false, false);
                    view.Load(skin);
                    // Uses the skin's action in the Stand slot (1) and keeps the dialogue stand
                    // action when there is no skin.
                    standAction = skin != null ? skin.GetAction((int)DemoHero.Action.Stand) : standAction;
                }
            }
        }

        private void ShowHostPlayerModel()
        {
            var player = PlayerInfoManager.Instance.GetHostPlayerInfo();
            var skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI((PlayerInfo)player, true, false);
            view.Load(skin);
        }

        /// <summary>
        /// Without a hair path this returns an empty ModelInfo. With one, it sets the path and the
        /// configured DIY colour.
        /// </summary>
        private ModelInfo GetHair(ConfCharacterModel data)
        {            
            ModelInfo Hair = ModelInfo.Create();
            if (!string.IsNullOrEmpty(data.hair_path))
            {
                Hair.Model = data.hair_path;
                Hair.Param = new ModelInfo.ModelInitParam();
                Hair.Param.DIYColor = (UnityEngine.Color)data.hair_color;
            }
            return Hair;
        }
        
        /// <summary>
        /// Besides the view and pet effects, it resets the dialogue cycle state.
        /// </summary>
        public void Destroy()
        {
            if(!isDestoryed)
            {
                isDestoryed = true;
                view.Destroy();                
                _talkingActionCD.Redefine(0);
                _currentActionTimer.Redefine(0);
                _talkingActions = null;
                _talkingActionIndex = 0;
                for (int i = 0; i < gfxs.Count; i++)
                {
                    var gfx = gfxs[i];
                    if (gfx != null)
                    {
                        gfx.Destroy();
                    }
                }
            }
        }

        /// <summary>
        /// The talking cycle runs only after a dialogue ShowModel has set the mode.
        /// </summary>
        public void Tick(float deltaTime)
        {
            view.Tick(deltaTime);
            if (type == DemoModelType.FOR_DIALOGUE)
            {
                _TickDialogueModelAction(deltaTime);
            }
        }

        public void SetVisible(bool visible)
        {
            view.Visible = visible;
        }

        /// <summary>
        /// Puts the view back at its parent's origin with no rotation.
        /// </summary>
        public void ResetLocalPositionAndRotation()
        {
            view.transform.localRotation = UnityEngine.Quaternion.identity;
            view.transform.localPosition = UnityEngine.Vector3.zero;
        }

        public void PlayAction(string standAction)
        {
            view.PlayGFXAction(standAction, 1.0f, 0.0f);
        }

        public void Pose(string action, float time)
        {
            view.Pose(action, time);
        }
    }
}
