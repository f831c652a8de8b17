/*
 * Declares only method signatures, so each implementation decides how skins, animations, sounds,
 * effects and movement reach the scene. Time reaches the view through Tick's delta argument rather
 * than a clock of its own. Positions and rotations use the fight's FFVector3 and FFRotation1 types
 * rather than the engine's.
 */
using Client.Character;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// The view of a character that the fight logic drives: its model, animations, sounds,
    /// effects, placement and the parts that can be switched off.
    /// </summary>
    public interface ICharacterView
    {
        void Init(DataCharacterSkin skin);
        void ChangeView(DataCharacterSkin skin);
        void SetName(string name);
        void SetStageUnit(TransformableStageUnit unit);
        void Tick(float delta);
        void SetVisible(bool visible);
        void SetActive(bool active);
        bool CanStopCurrentAction();
        /// <summary>
        /// Callers that omit withGFX pass true.
        /// </summary>
        void PlayAnimation(string name, float startTime, float fadeLength, float speed, bool withGFX = true);
        void StopAnimation();
        void PlaySpecialAnimation(CharacterSpecialAnimation effect, float time);
        void StopSpecialAnimation();
        bool IsPlayingAction(string actionName);
        void PlaySFX(string name);
        void StopSFX();
        void SetRTPCValue(float val);
        /// <summary>
        /// Returns an IGFX, so the caller keeps a handle to the effect it started.
        /// </summary>
        Unique.IGFX PlayGFX(string path, float lifeTime, float disapperTime, string bone, bool force);
        void SetLayer(int layer);
        void ResetLayer();
        void SetStandAction(string action);
        void SetMoveActionSpeed(string moveAction, float speed);
        void StartTransform(Metadata.NPCPresentTemplate present);
        void StopTransform();
        void Pause();
        void Resume();
        /// <summary>
        /// Enable and Disable each take a CharacterViewFlag that selects what to switch.
        /// </summary>
        void Enable(CharacterViewFlag flag);
        void Disable(CharacterViewFlag flag);
        void SetPosition(FFVector3 p);
        void TweenMovePosition(FFVector3 pos, float speed);
        /// <summary>
        /// Three forms of movement: to a point at a speed, to a point with a CharacterTweenMode, or
        /// along a velocity vector.
        /// </summary>
        void TweendMoveAnimateTo(FFVector3 p, float speed, CharacterTweenMode mode);
        void TweenMoveDirection(FFVector3 speed);
        FFRotation1 GetRotation();
        void SetRotation(FFRotation1 dir);
        void TweenRotation(FFRotation1 dir, float time);
        void SetScale(float scale);
        void InitModel(string model , float scale);
        void SetCollider(float radius, float height);
        void SetActionTimeScale(float speed);
        void ChangeFootGfx(GfxEffectType effectType, float size);
        void Pose(string actionName, float frame);
        FFVector3 GetBonePosition(string bone);
        void Unload();
    }
}
