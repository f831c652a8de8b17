/*
 * Drives the stage's background music. On stage init, it loads and plays the scene's sound
 * effects, starts the BGM in the Explore state, and listens for fight and monster events to move
 * to Stress or Boss. BattleComplete sets Victory or Fail. Stage finalization stops the music and
 * the listening. CheckNeedReplay, called before the outgoing stage finalizes, lets the same BGM
 * keep playing into the next stage.
 */
using CALTAVIA;
using Unique.Audio;
using Unique;
using Metadata;

namespace Client
{
public sealed class StageAudioManager : Singleton<StageAudioManager>
{
	enum StageBGMState
	{
		Explore,
		Stress,
		Boss,
		Victory,
		Fail,
	}

	StageBGMState _BGMState;
	string _exploreState, _stressState, _bossState, _victoryState, _failState;

	string _preBGM = "";
	/// <summary>
	/// CheckNeedReplay sets this flag. The next _UninitStageAudio reads it to keep the BGM running,
	/// and the next _InitStageAudio reads it to skip the restart and then clears it.
	/// </summary>
	private bool _NoReplay = false;

	public StageAudioManager()
	{
		_SubscribeEvent();
	}

	public void Init()
	{
		_ReadMetadata();
	}

	public void RestoreBGM(string backgroundMusic)
	{
		AudioEngine.PlayBGM(backgroundMusic);
		// This reapplies the current state after restarting the music. In Victory or Fail the
		// switch returns early, so those states are not reapplied.
		_SwitchStageBGMState(_BGMState);
		
	}

	public void PostStageAudioEvent(StageAudioEvent audioEvent, string param1, string param2)
	{
		// Only StageBGMInit is handled; other events are ignored.
		switch (audioEvent)
		{
			case StageAudioEvent.StageBGMInit:
				_InitStageAudio(param1, param2);
				break;
		}
	}
	
	public void BattleComplete(bool win)
	{
		if (win)
		{
			_SwitchStageBGMState(StageBGMState.Victory);
		}
		else
		{
			_SwitchStageBGMState(StageBGMState.Fail);
		}
	}

	/// <summary>
	/// When the last started BGM equals the next stage's BGM, the music is neither stopped at
	/// finalization nor restarted at the next init.
	/// </summary>
	public void CheckNeedReplay(int stageID)
	{
		var tpl =  Config.Get<StageTemplate>(stageID);
		if (tpl != null)
			if (_preBGM == tpl.AudioData.BGM)
				_NoReplay = true;
	}

	public void StopSceneSFX()
	{
		SceneSFXManager.Instance.StopAllSFX ();
	}

	public void PlaySceneSFX(){
		SceneSFXManager.Instance.PlayAllSFX ();
	}

	void _OnFightStateChanged(StageEvent e)
	{
		_SwitchStageBGMState(StageBGMState.Stress);
	}

	void _OnMonsterSpawn(StageEvent e)
	{
		var spawnEvent = e as CALTAVIA.Fight.MonsterSpawnEvent;
		if (spawnEvent != null)
		{
			// Bosses spawned by an animation do not switch the music.
			if (!spawnEvent.monster.CreatedByAnim && spawnEvent.monster.DetailMonsterType == MonsterType.BOSS)
			{
				_SwitchStageBGMState(StageBGMState.Boss);
			}
		}
	}

	void _SwitchStageBGMState(StageBGMState state)
	{
		// Victory and Fail are final; no state change follows until _InitStageAudio sets the state
		// directly.
		if (_BGMState == StageBGMState.Victory || _BGMState == StageBGMState.Fail)
			return;	

		string stateName = string.Empty;
		switch (state)
		{
			case StageBGMState.Explore:
				stateName = _exploreState;
				break;
			case StageBGMState.Stress:
				// Stress never replaces Boss, so fight state changes after a boss spawn keep the
				// boss music.
				if (_BGMState == StageBGMState.Boss)
					return;
				stateName = _stressState;
				break;
			case StageBGMState.Boss:
				stateName = _bossState;
				break;
			case StageBGMState.Victory:
				stateName = _victoryState;
				break;
			case StageBGMState.Fail:
				stateName = _failState;
				break;
		}

		if (!string.IsNullOrEmpty(stateName))
		{
			AudioEngine.SetBGMState(stateName);
			_BGMState = state;
		}
		else
		{
			// Missing metadata lands here and leaves the
			// state unchanged.
			LogMan.Error("invalid state name for state{0}.", state);
		}
	}

	void _ReadMetadata()
	{
		// Without an audio block the state names stay null, and every switch then logs an error.
		var fightMDAudio = Config.fight.audio;
		if (fightMDAudio != null)
		{
			_exploreState = fightMDAudio.exploreState;
			_stressState = fightMDAudio.stressState;
			_bossState = fightMDAudio.bossState;
			_victoryState = fightMDAudio.victoryState;
			_failState = fightMDAudio.failState;
		}
	}

	void _SubscribeEvent()
	{
		Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.StageInited, _OnStageInited);
		Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.StageFinalized, _OnStageFinalized);
	}

	void _OnStageInited(StageEvent e)
	{
		CALTAVIA.Fight.Stage stage = CALTAVIA.Fight.StageManager.Instance.CurrentStage;
		Global.Assert(stage != null && stage.template != null);

		// Scene effects load only when the stage has audio metadata and a scene template exists
		// for its scene id.
		StageAudioMetadata audioMeta = CALTAVIA.Fight.StageManager.Instance.CurrentAudioMeta;
		if (audioMeta != null)
		{
			SceneDataTemplate sceneDataTpl = Config.Get<SceneDataTemplate>(stage.sceneId);
			if(sceneDataTpl != null)
			{
				SceneSFXManager.Instance.LoadAllSFX(sceneDataTpl.audioSceneName);
				SceneSFXManager.Instance.PlayAllSFX();
			}
			_InitStageAudio(audioMeta.BGM, audioMeta.DefaultBGM);
		}
	}

	void _OnStageFinalized(StageEvent e)
	{
		// 停止场景音效
		SceneSFXManager.Instance.DestroyAllSFX();
		_UninitStageAudio();
	}

	void _InitStageAudio(string backgroundMusic, string defaultBGM)
	{
		if (!_NoReplay){
			AudioEngine.PlayBGM(backgroundMusic, defaultBGM);
			_preBGM = backgroundMusic;
		}
		_NoReplay = false;

		// Setting the state directly first stops a Victory or Fail from the previous stage from
		// blocking Explore.
		_BGMState = StageBGMState.Explore;
		_SwitchStageBGMState(StageBGMState.Explore);

		Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FightStateChanged, _OnFightStateChanged);
		Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
	}
	
	void _UninitStageAudio()
	{
		if (!_NoReplay) {
			AudioEngine.StopBGM();
		}

		// These calls undo the subscriptions made in _InitStageAudio.
		Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FightStateChanged, _OnFightStateChanged);
		Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
	}
}
}
