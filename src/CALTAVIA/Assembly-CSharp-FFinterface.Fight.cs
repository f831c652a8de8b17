/*
 * Declares the services the fight logic calls without depending on how they are built: camera
 * areas, cutscene and skill animations, audio, camera effects, tutorials, fight UI and hero
 * selection. Each interface groups one concern, and calls pass game objects such as characters,
 * NPCs and metadata templates through to whatever implements them.
 */
namespace CALTAVIA {

/// <summary>
/// A camera area as IFightCameraSystem.CreateCameraArea returns it, built from a
/// CameraAreaUnitMetadata.
/// </summary>
public interface ICameraArea
{
    /// <summary>
    /// Receives the camera area unit that is active at the time of leaving.
    /// </summary>
    void LeaveArea(Client.StageUnits.CameraAreaUnit curActiveCameraUnit);

    bool IsHostLeaderInside();

    void TickWhenActive();
}

public interface IFightAnimationSystem
{
    void PlayMovie(string moviePath, bool enableSubtitle);

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="caller">释放动画的单元</param>
    /// <param name="id">动画id</param>
    /// <returns></returns>
    IAnimController PlayAnimation(TempList<Unique.StageUnits.StageUnit> caller, int id);

    /// <summary>
    /// 得到正在播放的动画的控制器
    /// </summary>
    /// <param name="id">动画的id</param>
    /// <returns></returns>
    IAnimController GetPlayingAnimationController(int id);

    /// <summary>
    /// Takes both a skill id and an animation id, with the caster's rotation and position.
    /// </summary>
    void PlaySkillCameraAnimation(CALTAVIA.Fight.ISkillCaster caster, int skillId, int animationId, FFRotation1 rotation, FFVector3 position);

    /// <summary>
    /// Takes an animation id like the one PlayAnimation is given.
    /// </summary>
    void StopAnimation(int id);

    void StopAllAnimations();

    /// <summary>
    /// 将动画预加载并播放，注意，与上述PlayAnimation函数不同，本函数会预先加载动画并播放，不用预先分配好动画实例
    /// 注： 由于本函数会播放附加在动画的声音和特效，为了避免出现在某些特殊情况下，音效和特效持续播放的问题（这是因为unity 的instance( AnimationClip )方法没有销毁
    /// 好创建出来的音效和特效），需要在外面的逻辑做好对这些动画的检查，以在某些时刻将其销毁
    /// （建议在关闭Dialog 的地方或者触发切换的地方检查 使用 ClearInstancedAnimation() 方法）
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pos"></param>
    /// <param name="rot"></param>
    /// <param name="onMessage">当动画播放到动画本身自带的OnMessage时触发本回调函数</param>
    /// <returns></returns>
    IAnimController PreloadAndPlayAnimation(int id, FFVector3 pos, FFVector3 rot, System.Action<string> onMessage);

    bool HasAnimPlayingWithCamera();
}

public interface IFightAudioSystem
{
    void PostStageAudioEvent(Metadata.StageAudioEvent audioEvent, string param1, string param2);

    void PlayHeroVoice3D(Client.Character.Hero hero, HeroVoiceType voice);

    void ChangeFootStepSFX(string sfxEvent);
}

/// <summary>
/// Full-screen effects (radial blur, darken, negative colour, bloom), zoom, damping and visibility
/// tests for the fight camera.
/// </summary>
public interface IFightCameraSystem
{
    ICameraArea CreateCameraArea(Metadata.CameraAreaUnitMetadata meta);
    void SetRadialBlur(bool enable, FFVector2 center, float amount);
    void SetDarken(bool darken);
    void SetNegativeColor(bool enable, FFColor color);
    void Zoom(CALTAVIA.Fight.ZoomKeyFrame zoomData, Client.Character.Character caster);
    bool ChangeZoomDirection(float time);
    void ZoomExit();
    void Damping(CALTAVIA.Fight.CameraDampingEffectData data, float time);
    /// <summary>
    /// Unlike Damping, also takes an int key and a cd value alongside the effect data and time.
    /// </summary>
    void AdditionDamping(CALTAVIA.Fight.CameraDampingEffectData data, float time, int key, float cd);
    void UpdateTransformImmediately();
    FFVector3 CastEdgeOfView(FFVector3 from, FFVector3 to);
    bool PointIsVisble(FFVector3 v);
    void SetBloom(Metadata.BloomMetadata data);
}

public interface IFightTutorialSystem
{
    void TriggerTutorial(int id);

    void TriggerTutorial(TutorialTrigger trigger, int param1, int param2);
}

/// <summary>
/// Dialogue methods take a dialogue id and the talking character; only ShowInteractiveDialogue
/// returns a handle, an IFightDialog.
/// </summary>
public interface IFightUISystem
{
    void ShowDialogue(int dialogueId, Client.Character.Character talker);

    IFightDialog ShowInteractiveDialogue(int dialogueId, Client.Character.Character talker);

    void ShowNPCDialog(Client.Character.TalkingNPC npc);

	void ShowNPCSelectItemDialog(Client.Character.TalkingNPC npc, Metadata.TalkingNPCTemplate talkTemplate);

    /// <summary>
    /// 请求显示NPC对话事件的ui入口
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="template"></param>
    /// <returns></returns>
    bool ShowNPCUIEntrance(int unitId, Metadata.TalkingNPCTemplate template);

    void PushNPCAutoSpeakDialogue(Client.Character.TalkingNPC npc, Metadata.TalkingNPCAutoSpeakTemplate speak);

    /// <summary>
    /// Takes no arguments, so the dialogue it shows comes from state the implementation holds.
    /// </summary>
    void ShowNPCAutoSpeakDialogue();

    void UpdateStageProgress(bool show, int progress);

    void ShowAIWords(Metadata.ShowWordsDescriptor data);

    void ShowSkillUIEffect(CALTAVIA.Fight.UIAppearEffectData effect, float escape);

    bool ShowActiveTask(Metadata.TalkingNPCTemplate template, Client.Character.TalkingNPC talker);

    /// <summary>
    /// Paired with HideWarning, which takes no message.
    /// </summary>
    void ShowWarning(string msg);
    void HideWarning();

    /// <summary>
    /// The bar is tied to the caster, which InterruptSkillProgress uses to cancel it.
    /// </summary>
    void ShowSkillProgress(Client.Character.Character caster, float totalTime, string bone, FFVector3 offset);
    void InterruptSkillProgress(Client.Character.Character caster);

    /// <summary>
    /// Paired with StopPlayMode.
    /// </summary>
    void StartPlayMode();
    void StopPlayMode();

    bool IsDialogueExecute(int dlgId);
    /// <summary>
    /// Takes a reason code and the damage as a long.
    /// </summary>
    void ShowWorldBossSettlement(int reason, long damage);
    void ShowWorldBossKill();

    void ShowHeadText(string text, int id);

    void ShowFPS(bool enable);
}

/// <summary>
/// Receives the list of heroes chosen for the fight.
/// </summary>
public interface IHeroAttributeMessage
{
    void SelectHeroes(System.Collections.Generic.IList<DataHero> heroList);
}
}
