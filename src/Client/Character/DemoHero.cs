/*
 * Wraps a CharacterView that shows a player or hero character in UI scenes. Its look, action names
 * and voices come from a skin resolved by CharacterSkinManager. Every constructor creates the view
 * first, then resolves the skin from its source (player, hero config, view id, hero data, or
 * player plus hero), then calls Load. Load sizes the collider, loads the skin, preloads a few
 * actions and starts the stand animation. The action-name properties and action-type overloads all
 * translate through the skin, so they need a non-null skin. The owner drives Tick, and Destroy
 * takes effect only once.
 */
using CALTAVIA;
using Unique;

namespace Client.Character
{
    public class DemoHero
    {
        /// <summary>
        /// Values start at 0. SetAction compares its type with Stand (1) to decide whether the
        /// view's stand action changes too, and DemoModel passes Stand to a skin's GetAction.
        /// </summary>
        public enum Action
        {
            Born = 0,
            Stand,
            Selecting,
            Move,
            Dead,
            Dizzy,
            Weak,
        }
                
        private CALTAVIA.Fight.CharacterView view;
        /// <summary>
        /// Set only by the constructors that take a PlayerInfo. Otherwise it stays null,
        /// GenderSignal falls back to the skin or "m", and the Rebuild methods have no player to
        /// read.
        /// </summary>
        private readonly PlayerInfo player;        
        private bool isDestoryed;        
        private DataCharacterSkin skin;

        public bool IsDestoryed
        {
            get
            {
                return isDestoryed;
            }
        }

        /// <summary>
        /// The skin's sex wins when it is set. Otherwise a female player gives "f" and any other
        /// player gives "m". With neither a skin sex nor a player, the result is "m".
        /// </summary>
        public string GenderSignal
        {
            get
            {
                if (skin != null && !skin.sex.IsNullOrEmpty()) return skin.sex;
                else if (player != null)   return player.Gender == Gender.GENDERTYPE_FEMALE ? "f" : "m";
                else return "m";
            }
        }

        /// <summary>
        /// First entry of the skin's voice map, or null when the skin has no voice data.
        /// </summary>
        private string SelectionVoice
        {
            get { return skin.voice != null ? skin.voice.map[0] : null; }
        }


        public string BornAction
        {
            get{ return GetAction((int)CharacterActionType.ECAT_BORN); }
            set { SetAction((int)CharacterActionType.ECAT_BORN, value); }
        }

        public string StandAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_STAND); }
            set
            {
                SetAction((int)CharacterActionType.ECAT_STAND, value);
            }
        }

        public string MoveAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_MOVE); }
            set { SetAction((int)CharacterActionType.ECAT_MOVE, value); }
        }

        public string DeadAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_DEAD); }
            set { SetAction((int)CharacterActionType.ECAT_DEAD, value); }
        }
        /// <summary>
        /// Reads and writes the same ECAT_DEAD slot as DeadAction.
        /// </summary>
        public string DisapperAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_DEAD); }
            set { SetAction((int)CharacterActionType.ECAT_DEAD, value); }
        }
        public string DamageAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_HURT); }
            set { SetAction((int)CharacterActionType.ECAT_HURT, value); }
        }
        public string FlyAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_FLY_BACK); }
            set
            {
                SetAction((int)CharacterActionType.ECAT_FLY_BACK, value);
            }
        }

        public string GetUpAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_UP); }
            set
            {
                SetAction((int)CharacterActionType.ECAT_UP, value);
            }
        }

        public string DizzyAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_DIZZY); }
            set { SetAction((int)CharacterActionType.ECAT_DIZZY, value); }
        }

        public string SelectAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_SELECT); }
            set { SetAction((int)CharacterActionType.ECAT_SELECT, value); }
        }

        public string WeakAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_WEAK); }
            set { SetAction((int)CharacterActionType.ECAT_WEAK, value); }
        }

        public string VictoryAction
        {
            get { return GetAction((int)CharacterActionType.ECAT_WIN); }
            set { SetAction((int)CharacterActionType.ECAT_WIN, value); }
        }

        /// <summary>
        /// Uses the skin with fashion features applied. Load does nothing if the manager returns no
        /// skin.
        /// </summary>
        public DemoHero(PlayerInfo player, int layer, bool useTownAnimation = false, bool usePrefabPool = false, bool useLod = true)
        {
            CreateView(layer, usePrefabPool);
            this.player = player;
            skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(player, useTownAnimation, useLod);
            Load();
        }

        /// <summary>
        /// 构建demohero,可选不显示时尚属性
        /// </summary>
        public DemoHero(PlayerInfo player, int layer, bool useTownAnimation, bool usePrefabPool, bool useLod, bool showFashionFeatures)
        {
            CreateView(layer, usePrefabPool);
            this.player = player;
            // false selects the original skin without fashion features; true matches the first
            // constructor.
            if (showFashionFeatures == false)
            {
                skin = Singleton<CharacterSkinManager>.Instance.SetSkinOriginForUI(player, useTownAnimation, useLod);
            }
            else
            {
                skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(player, useTownAnimation, useLod);
            }
            Load();
        }

        public DemoHero(ConfHero confHero, int layer, bool useTownAnimation = false, bool usePrefabPool = false, bool useLod = true)
        {
            CreateView(layer, usePrefabPool);
            skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(confHero, useTownAnimation, useLod);
            Load();            
        }

        public DemoHero(int viewId, int layer, bool useTownAnimation = false, bool usePrefabPool = false, bool useLod = true)
        {
            CreateView(layer, usePrefabPool);
            skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(viewId, useTownAnimation, useLod);
            Load();
        }

        public DemoHero(DataHero hero, int layer, bool useTownAnimation = false, bool usePrefabPool = false, bool useLod = true)
        {
            CreateView(layer, usePrefabPool);
            skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(hero, useTownAnimation, useLod);
            Load();
        }

        public DemoHero(PlayerInfo player, DataHero hero, int layer, bool useTownAnimation = false, bool usePrefabPool = false, bool useLod = true)
        {
            CreateView(layer, usePrefabPool);
            this.player = player;
            skin = Singleton<CharacterSkinManager>.Instance.SetSkinForUI(player, hero, useTownAnimation, useLod);
            Load();
        }
        /// <summary>
        /// Runs before the skin is resolved so the view exists on the requested layer with idle as
        /// its initial action. The prefab-pool flag is stored on the view for its later loads.
        /// </summary>
        private void CreateView(int layer, bool usePrefabpool)
        {
            view = new CALTAVIA.Fight.CharacterView(Unique.ResourceGameObjectTag.UI, "demoHero");
            view.InitParam("idle", layer, 1.0f, GfxEffectType.None);
            view.UsePrefabPool=usePrefabpool;
        }

        public CALTAVIA.Fight.CharacterView View
        {
            get { return view; }
        }

        public UnityEngine.Vector3 Position
        {
            get { return view.transform.position; }
            set { view.transform.position = value; }
        }

        public UnityEngine.Quaternion Rotation
        {
            get { return view.transform.rotation; }
            set { view.transform.rotation = value; }
        }

        public bool WeaponVisible
        {
            set { view.WeaponVisible = value; }
        }

        /// <summary>
        /// Adds deltaDegree to the yaw about the Y axis; a yaw of 90 with 30 added gives 120.
        /// </summary>
        public void Rotate( float deltaDegree )
        {
            var t = view.transform;
            t.eulerAngles = t.eulerAngles + new UnityEngine.Vector3(0, deltaDegree, 0);
        }

        public void Destroy()
        {
            if ( !isDestoryed )
            {
                isDestoryed = true;
                view.Destroy();
            }
        }

        public PlayerInfo GetPlayerInfo()
        {
            return player;
        }

        /// <summary>
        /// Plays the first selection voice on the current model's GameObject, so a model must
        /// already be loaded.
        /// </summary>
        public void PlaySelectionSound()
        {
            Unique.Audio.AudioEngine.PlayBGVAntiInterrupt(SelectionVoice, view.CurModel._UnityGameObject);
        }

        /// <summary>
        /// Returns at once without a skin. Otherwise it sets the collider from the skin's physics
        /// radius and height, and clears earlier content before loading the skin. It then preloads
        /// actions, registers the stand action and plays it with no fade.
        /// </summary>
        private void Load()
        {
            if (skin == null) return;
            view.SetCollider(skin.model.physicsRadius, skin.model.physicsHeight);
            view.UnloadAll();
            view.Load(skin);
            _LoadGfxAction();
            if (view.GetModel() != null)
            {
                // AlwaysAnimate keeps the model animating even when Unity does not consider its
                // renderer visible.
                view.GetModel().SetAnimationCullingType(UnityEngine.AnimationCullingType.AlwaysAnimate);
            }
            view.SetStandAction(this.StandAction);
            view.PlayGFXAction(this.StandAction, 1.0f, 0f);
        }

        /// <summary>
        /// Reads the model path from player, so only instances built from a PlayerInfo can rebuild;
        /// the same holds for face and hair.
        /// </summary>
        public void RebuildModel()
        {
            view.LoadModel(player.GetModelPath(), 1);
        }

        public void RebuildFace()
        {
            view.LoadChildModel(ModelInfo.CreateFaceModelInfo(player.FaceStyle, true, PrefabQuality.High));
        }

        /// <summary>
        /// Hair style and colour both come from the player and load at high quality.
        /// </summary>
        public void RebuildHair()
        {
            view.LoadChildModel(ModelInfo.CreateHairModelInfo(player.HairStyle, player.HairColorID, PrefabQuality.High));
        }

        /// <summary>
        /// Scales the model's "p_common_shadow" child; nothing happens without a model or that
        /// child.
        /// </summary>
        public void SetShadowScale( UnityEngine.Vector3 localScale )
        {
            var model = view.GetModel();
            if ( model != null )
            {
                var shadow = model.GetChildTransform( "p_common_shadow" );
                if ( shadow != null ) shadow.localScale = localScale;
            }
        }

        public void ResetRimColor()
        {
            var model = view.GetModel();
            if (model != null)
            {
                model.ResetRimColor();
            }
        }

        /// <summary>
        /// Writes the _RimColor material property directly; ResetRimColor hands restoration to the
        /// model.
        /// </summary>
        public void SetRimColor(UnityEngine.Color color)
        {
            var model = view.GetModel();
            if (model != null)
            {
                model.SetMaterialProperty("_RimColor", color);
            }
        }

        public void Tick( float deltaTime )
        {
            view.Tick( deltaTime );
        }

        /// <summary>
        /// Returns false when the skin has no action name for this type.
        /// </summary>
        public bool IsPlayingAction( CharacterActionType type )
        {
            string action = GetAction( (int)type );
            if ( !action.IsNullOrEmpty() )
                return IsPlayingAction( action );
            return false;
        }

        public bool IsPlayingAction( string action )
        {
            var hasAction = !string.IsNullOrEmpty( action );
            if ( hasAction ) return view.IsPlayingAction( action );
            return false;
        }

        /// <summary>
        /// After a dead or weak action, AutoStand is set to false on the view. Any other action,
        /// including a null or empty name, is played without changing AutoStand.
        /// </summary>
        public void PlayAction( string action, float fadeLength = 0.0f )
        {            
            view.PlayGFXAction(action, 1.0f, fadeLength);
            if(!action.IsNullOrEmpty() && (action == DeadAction || action == WeakAction))
            {
                SetAutoStandOff();
            }
        }
		
        public void PlayAction( CharacterActionType type )
        {
            string Action = GetAction( (int)type );
            PlayAction( Action, 0.0f );
        }

        public void PlayActionWithFade( CharacterActionType type, float fadeLength )
        {
            string Action = GetAction( (int)type );
            PlayAction( Action, fadeLength );
        }

        /// <summary>
        /// Unlike PlayAction, only the dead action turns AutoStand off here; the weak action does
        /// not.
        /// </summary>
        public void PlayActionWithStartTime(string action,float startTime)
        {
            view.PlayGFXActionWithStartTime(action, startTime, 0.2f, 1.0f);
            if (!action.IsNullOrEmpty() && action == DeadAction)
            {
                SetAutoStandOff();
            }
        }

        public void PlayActionWithStartTime(CharacterActionType type, float startTime)
        {
            string Action = GetAction((int)type);
            PlayActionWithStartTime(Action, startTime);
        }

        public string GetActionName( CharacterActionType type )
        {
            return GetAction( (int)type );
        }

        public void SetViewLayer( int layer )
        {
            view.SetModelLayer( layer );
        }

        public void SetParent( UnityEngine.Transform parent )
        {
            CALTAVIA.Unity.GameObjectUtil.SetParent( view.Root, parent, false );
        }

        public GfxEffect ShowGfx( GfxEffectType type )
        {
            return Singleton<GfxEffectMan>.Instance.ShowGfx( type, view.transform.position, true, false );
        }

        public void HideGfx( GfxEffectType type )
        {
            Singleton<GfxEffectMan>.Instance.HideGfx( type );
        }

        private void SetAutoStandOff()
        {
            if (view != null) view.AutoStand = false;
        }

        /// <summary>
        /// Only select, stand and move are preloaded when the skin loads.
        /// </summary>
        private void _LoadGfxAction()
        {
            view.LoadGfxAction(this.SelectAction);
            view.LoadGfxAction(this.StandAction);
            view.LoadGfxAction(this.MoveAction);
        }

        public void Silhouette()
        {
            view.Silhouette();
        }

        public void SetVisible(bool visible)
        {
            view.Visible = visible;
        }

        /// <summary>
        /// Stores the name in the skin. When type equals Action.Stand (1), the view's stand action
        /// is updated as well.
        /// </summary>
        public void SetAction(int type, string action)
        {
            skin.SetAction(type, action);
            if(type == (int)Action.Stand) view.SetStandAction(action);
        }

        public void SetVoice(int type, string voice)
        {
            skin.SetVoice(type, voice);
        }

        /// <summary>
        /// Delegates to the skin, so a null skin throws NullReferenceException.
        /// </summary>
        public string GetAction( int type )
        {
            return skin.GetAction( type );
        }
        
        public string GetVoice(int tyep)
        {
            return skin.GetVoice(tyep);
        }
    }
}
