/*
 * Shows a 3D hero preview inside a UI view and fills the labels next to it. A DemoHero is built on
 * the UI model layer from one of four sources: a DataHero, a config hero id, a view id or a
 * PlayerInfo. Its root is drawn through renderToTexture, and the view sets fight power, troop
 * status, quality background, name and stars. Most Show paths keep the current preview when the
 * same hero is asked for again, and rebuild it otherwise before refreshing. demoPlayer, heroData
 * and heroId are shared state that DestroyDemoPlayer clears together. Update ticks the preview
 * each frame, and the remaining public methods forward actions, transforms, effects and layers to
 * it.
 */
using UnityEngine;
using Unique;
using Client;
using LuaInterface;
using Client.Character;
using Metadata;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroModel : GUIView
	{

		public UIRenderToTexture renderToTexture;

		public UILabel fighPower;

		public GameObject switchSymbol;

		public Collider modelBtn;

		public UISprite quality_bg_3;

		public UILabel hero_name;

		public UITransformStatus hero_star;

		/// <summary>
		/// heroData is set only by the DataHero path, and heroId only by the config-id and
		/// PlayerInfo paths. RefreshUI reads heroData first and falls back to the config entry for
		/// heroId.
		/// </summary>
		private DemoHero demoPlayer;
		private int heroId;
		private DataHero heroData;


		/// <summary>
		/// When true, RefreshCharactor starts the selection action, but only if that action is not
		/// already playing.
		/// </summary>
		private bool playSelectionAction = true;

		private bool playSelectionSound = false;


		public bool PlaySelectionAction
		{
			get
			{
				return playSelectionAction;		
			}
			set{
				playSelectionAction = value;
			}
		}

		public bool PlaySelectionSound
		{
			get
			{
				return playSelectionSound;		
			}
			set{
				playSelectionSound = value;
			}
		}

		/// <summary>
		/// Returns null while there is no preview or while its View is missing.
		/// </summary>
		public GameObject Root
		{
			get
			{
				if (demoPlayer == null)
					return null;
				if (demoPlayer.View == null)
					return null;
					return demoPlayer.View.Root;
			}
		}

		/// <summary>
		/// 已上阵
		/// </summary>
		public bool inTroop;
		/// <summary>
		/// 战斗力
		/// </summary>
		private string fightPower;

		public DemoHero DemoPlayer { get { return demoPlayer; } }

		#region ShowHero
		/// <summary>
		/// These overloads chain into Show with the defaults usePool true, useLod true and
		/// forceRefresh false.
		/// </summary>
		public void ShowHero(DataHero hero, bool usePool = true)
		{	
			ShowHero(hero, usePool, true);
		}

		public void ShowHero(DataHero hero, bool usePool, bool useLod)
		{	
			ShowHero(hero, usePool, useLod, false);
		}

		public void ShowHero(DataHero hero, bool usePool, bool useLod, bool forceRefresh)
		{
			Show(hero, usePool, useLod, forceRefresh);
		}

		/// <summary>
		/// A zero id is ignored and the current preview is kept.
		/// </summary>
		public void ShowHero(int argHeroId, int grade, bool useLod = true)
		{
			if (argHeroId == 0)
				return;			
			Show(argHeroId, useLod);
		}

		/// <summary>
		/// Unlike the other paths, this one always destroys and rebuilds the preview, and it never
		/// records the id it is given.
		/// </summary>
		public void ShowHero(int viewId, bool useLod = true)
		{
			if (viewId == 0)
				return;
			DestroyDemoPlayer();
			demoPlayer = new DemoHero(viewId, LayerConstants.UIModelLayer, useLod, false, true);
			OnRefresh();
		}

		public void OnHide()
		{
			DestroyDemoPlayer();
		}

		public void OnBeforeDestroy()
		{
			Destroy();
		}

		/// <summary>
		/// Does nothing without a preview. The model is positioned and bound to the texture before
		/// the labels are filled.
		/// </summary>
		public void OnRefresh()
		{
			if (demoPlayer == null)
				return;

			RefreshCharactor();
			RefreshUI();
		}

		public void Destroy()
		{
			DestroyDemoPlayer();
		}

		void Update()
		{
			if (demoPlayer != null)
				demoPlayer.Tick(Time.deltaTime);
		}

		void Start()
		{

		}
		#endregion

		#region Private Functions

		/// <summary>
		/// Fight power and troop status are read again on every call, even when the preview is
		/// kept. A preview is rebuilt only when hero differs from heroData, or when forceRefresh is
		/// set.
		/// </summary>
		void Show(DataHero hero, bool usePool, bool useLod = true, bool forceRefresh = false)
		{
			if (hero == null)
				return;

			fightPower = hero.FightPower.ToString();
			inTroop = Bean<HeroMan>.Instance.IsInTroop(hero);
			
			// For the local main hero that is not a fashion hero, the preview is built from the
			// host PlayerInfo plus the hero. The plain DataHero constructor is used instead while
			// HeroFashionMan reports IsEquipping.
			bool needFashion = hero.IsMainHero && hero.IsLocal && !hero.isFashionHero;
			if (heroData != hero || forceRefresh)
			{
				DestroyDemoPlayer();
				heroData = hero;

				if(needFashion && !Bean<HeroFashionMan>.Instance.IsEquipping){
					demoPlayer = new DemoHero(PlayerInfoManager.Instance.GetHostPlayerInfo(), hero, LayerConstants.UIModelLayer, true, usePool, useLod);
				}else{
					demoPlayer = new DemoHero(hero, LayerConstants.UIModelLayer, true, usePool, useLod);
				}									
			}
			OnRefresh();
		}

		/// <summary>
		/// Rebuilds only when the id changes. For example, Show(5) followed by Show(5) builds once
		/// and then only refreshes. DestroyDemoPlayer resets heroId to 0, so after it any nonzero
		/// id rebuilds.
		/// </summary>
		void Show(int argHeroId, bool useLod = true)
		{
			if (heroId != argHeroId)
			{
				DestroyDemoPlayer();

				heroId = argHeroId;
				demoPlayer = new DemoHero(Config.Get<ConfHero>(argHeroId), LayerConstants.UIModelLayer, useLod, false, true);
			}
			OnRefresh();
		}

		/// <summary>
		/// Refreshes only the character, not the labels, so fight power, name and stars keep
		/// whatever RefreshUI last wrote.
		/// </summary>
		public void ShowHero(Client.PlayerInfo playerInfo, bool usePool = true)
		{
			if (heroId != playerInfo.HeroId)
			{
				DestroyDemoPlayer();

				heroId = playerInfo.HeroId;
				demoPlayer = new DemoHero(playerInfo, LayerConstants.UIModelLayer, true, usePool, true);
			}
			RefreshCharactor();
		}

		/// <summary>
		/// Same flow as ShowHero(PlayerInfo), but it passes one more constructor argument, false,
		/// to DemoHero.
		/// </summary>
		public void ShowOriginPlayer(Client.PlayerInfo playerInfo, bool usePool = true)
		{
			if (heroId != playerInfo.HeroId)
			{
				DestroyDemoPlayer();
				
				heroId = playerInfo.HeroId;
				demoPlayer = new DemoHero(playerInfo, LayerConstants.UIModelLayer, true, usePool, true, false);
			}
			RefreshCharactor();
		}


		/// <summary>
		/// A null player shows the localized offline message and leaves the preview untouched. The
		/// preview is rebuilt when there is none, or when it was made from another PlayerInfo
		/// reference. dataHero, when given, selects the constructor that takes both.
		/// </summary>
		public void ShowRemoteMainHero(PlayerInfo getPlayerInfo, DataHero dataHero=null)
		{
			PlayerInfo p = getPlayerInfo;
			if(p==null){
				UIUtils.ShowSystemNormalMessage(Locale.L ("ui.hero.troop.main.offline"));
				return;
			}
			
			if (demoPlayer == null || demoPlayer.GetPlayerInfo() != getPlayerInfo)
			{
				DestroyDemoPlayer();
				
				if(dataHero!=null){
					demoPlayer = new DemoHero(p, dataHero, LayerConstants.UIModelLayer, true, false, true);
				}else
				demoPlayer = new DemoHero(p, LayerConstants.UIModelLayer, true, false, true);
			}
			RefreshCharactor();
		}


		/// <summary>
		/// Each widget is filled only when it is assigned. When heroData is null, the quality
		/// sprite comes from the ConfHero for heroId. The early return there skips only the name
		/// and star block, which needs heroData and would not run anyway.
		/// </summary>
		void RefreshUI()
		{

			if (fighPower != null)
				fighPower.text = fightPower;
			if(switchSymbol!=null)
				switchSymbol.SetActiveEx(inTroop);
			if(quality_bg_3 != null){
				if(heroData != null){						
					quality_bg_3.SetSpriteEx(heroData.Conf.quality_bg_3);
				}else
				{
					ConfHero conf = Config.Get<ConfHero>(heroId);
					if(conf == null || conf.hero_grade_ids == null) return;
					quality_bg_3.SetSpriteEx(conf.quality_bg_3);
				}	
			}
			if(heroData!=null){
				hero_name.SetTextEx(heroData.NameWithColor);
				if(hero_star!=null)
				hero_star.SetStatus(heroData.Quality.ToString(),true);
	
			}
		}

		private void RefreshCharactor()
		{
			if (demoPlayer == null)
				return;
			// Rotation and position are reset so that drag rotation or SetPosition calls from an
			// earlier display do not carry over.
			demoPlayer.Rotation = Quaternion.identity;
			demoPlayer.Position = Vector3.zero;
			if (renderToTexture != null)
				renderToTexture.Set3dObject(demoPlayer.View.Root, "hero_portrait", false);

			// The selection action is not restarted while it plays, so repeated refreshes do not
			// cut it short. The sound follows the same check.
			if(!demoPlayer.IsPlayingAction(CharacterActionType.ACTION_SELECTION))
			{	
				if(playSelectionAction)
				{	
					demoPlayer.PlayAction(CharacterActionType.ACTION_SELECTION);
				}
				if(playSelectionSound)
				{
					demoPlayer.PlaySelectionSound();
				}
			}
		}


		public void SetWeaponVisible(bool vis)
		{
			if (demoPlayer != null) {
				demoPlayer.WeaponVisible = vis;
			}
		}

		/// <summary>
		/// Rotates the preview by the negated horizontal drag amount, and ignores vertical drag.
		/// </summary>
		public void OnDragModel (Vector2 vec)
		{
			if (demoPlayer != null) {				
				demoPlayer.Rotate (-vec.x);
			}
		}
		
		/// <summary>
		/// Hooks OnDragModel to the collider's drag. DelDragEvent undoes this by calling
		/// ResetOnDrag on the same collider.
		/// </summary>
		public void AddDragEvent (Collider c)
		{
			if (null != c) {
				c.OnDrag(OnDragModel);
			}			
		}
		
		public void DelDragEvent (Collider c)
		{
			if (null != c) {
				c.ResetOnDrag();
			}
		}

		/// <summary>
		/// Ignores both selection flags and plays the action and sound even if the action is
		/// already running.
		/// </summary>
		public void PlaySelectionActionAndSound()
		{
			if(demoPlayer != null){

				demoPlayer.PlayAction(CharacterActionType.ACTION_SELECTION);
				demoPlayer.PlaySelectionSound();
			}
		}

		/// <summary>
		/// heroData and heroId are cleared together with the preview so that the next Show call
		/// counts as a change. When there is no preview, nothing is reset, including heroId.
		/// </summary>
		void DestroyDemoPlayer()
		{
			if (demoPlayer != null)
			{
				demoPlayer.Destroy();
				demoPlayer = null;
				heroData = null;
				heroId = 0;
			}
		}

		public void ShowGfx(GfxEffectType type){
			if (demoPlayer != null )
			{
				demoPlayer.ShowGfx(type);
			}
		}

		public void HideGfx(GfxEffectType type){
			if (demoPlayer != null )
			{
				demoPlayer.HideGfx(type);
			}
		}

		public void SetLayer(int layer){
			if (demoPlayer != null )
			{
				demoPlayer.SetViewLayer(layer);			
			}
		}

		/// <summary>
		/// True whenever a DemoHero exists, whether or not its View has loaded.
		/// </summary>
		public bool IsHeroValidate(){
			return demoPlayer != null;
		}

		public void Silhouette(){
			if (demoPlayer != null && demoPlayer.View != null)
			{
				demoPlayer.View.Silhouette();
			}
		}

		public void ResetMaterial(){
			if (demoPlayer != null && demoPlayer.View != null)
			{
				demoPlayer.View._ResetModelShader();
			}
		}
		#endregion

		#region Lua
		public void PlayIdleAction()
		{
		    if (demoPlayer != null)
				demoPlayer.PlayAction(CharacterActionType.ACTION_STAND);
		}

		/// <summary>
		/// With noGfx set, the action is sent to the View's no-gfx method with fixed timing values.
		/// Otherwise it goes through DemoHero.PlayAction.
		/// </summary>
		public void PlayAction(string action, bool noGfx)
		{
			if (demoPlayer != null)
			{
				if (noGfx)
					demoPlayer.View.PlayNoGfxActionWithStartTime(action, 0, 0.2f, 1f);
				else
					demoPlayer.PlayAction(action);
			}
		}

		public bool IsPlayingAction(string action)
		{
			if (demoPlayer != null)
			{
				return demoPlayer.IsPlayingAction(action);
			}
			return false;
		}

		public void PlayAction(CharacterActionType action)
		{
			if (demoPlayer != null)
				demoPlayer.PlayAction(action);
		}

		/// <summary>
		/// Maps the DemoHero.Action values onto CharacterActionType. Any value not listed falls
		/// back to ACTION_STAND.
		/// </summary>
		public void PlayAction(DemoHero.Action a)
		{
			CharacterActionType action = CharacterActionType.ACTION_STAND;
			switch (a)
			{
				case DemoHero.Action.Born:
					action = CharacterActionType.ACTION_BORN;
					break;					
				case DemoHero.Action.Stand:
					action = CharacterActionType.ACTION_STAND;
					break;
				case DemoHero.Action.Selecting:
					action = CharacterActionType.ACTION_SELECTION;
					break;
				case DemoHero.Action.Move:
					action = CharacterActionType.ACTION_MOVE;
					break;					
				case DemoHero.Action.Dead:
					action = CharacterActionType.ACTION_DEAD;
					break;									
				case DemoHero.Action.Dizzy:
					action = CharacterActionType.ACTION_DIZZY;
					break;
				case DemoHero.Action.Weak:
					action = CharacterActionType.ACTION_WEAK;
					break;
			}
			if (demoPlayer != null)
				demoPlayer.PlayAction(action);
		}
		
		public void SetPosition(Vector3 position)
		{
			if (demoPlayer != null)
				demoPlayer.Position = position;
		}
		
		/// <summary>
		/// The vector is read as Euler angles in degrees.
		/// </summary>
		public void SetRotation(Vector3 rotation)
		{
			if (demoPlayer != null)
				demoPlayer.Rotation = Quaternion.Euler(rotation);
		}

		public void SetRenderToTexturePosition(Vector3 position)
		{
			if (null != renderToTexture)
				renderToTexture.transform.localPosition = position;
		}

		/// <summary>
		/// Only x and y are used, truncated to int, and z is ignored. For example, (512.9, 256.2,
		/// 1) gives a 512×256 widget.
		/// </summary>
		public void SetRenderToTextureScale(Vector3 scale)
		{
			if (null != renderToTexture)
			{
				UIWidget w = renderToTexture.GetComponent<UIWidget>();
				if(null != w)
				{
					w.width = (int)scale.x;
					w.height = (int)scale.y;
				}
			}
		}

		public void SetRenderToTextureCameraFOV(float fov)
		{
			if (null != renderToTexture)
				renderToTexture.SetTextureCameraFOV(fov);
		}
		#endregion
	}
}
