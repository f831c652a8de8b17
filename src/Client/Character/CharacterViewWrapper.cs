/*
 * Adapts a CharacterView to the ICharacterView interface by forwarding most calls straight to the
 * wrapped view, while keeping its own state for timed moves and turns of the view's root
 * transform. TweenMovePosition and TweenRotation only record a start, an end and a duration; the
 * motion happens in Tick, which must be called each frame with the elapsed delta before the view's
 * own Tick runs. SetPosition and SetRotation write the transform at once and cancel any running
 * tween of the same kind. Enable and Disable split a combined CharacterViewFlag into single values
 * and route each through a switch to a pair of show and hide helpers that change rendering,
 * collider, shader, effects or sound settings on the view.
 */
using System;
using UnityEngine;
using Unique;
using Unique.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.Character
{
    public class CharacterViewWrapper : ICharacterView
    {
        /// <summary>
        /// Wrapped view that receives all forwarded calls; it is assigned once in the constructor
        /// and never replaced.
        /// </summary>
        private readonly CharacterView view;
        /// <summary>
        /// Starts true, so SetActive(true) does nothing until SetActive(false) has been called.
        /// </summary>
        private bool active = true;
        /// <summary>
        /// Created with an infinite total so no tween can finish by accident before Redefine gives
        /// it a real duration; the move flag also keeps Tick from reading it until then.
        /// </summary>
        private readonly Counter moveCounter = new Counter(float.PositiveInfinity);
        private bool move;
        private readonly Counter rotateCounter = new Counter(float.PositiveInfinity);
        private bool rotate;
        private Vector3 moveBegin;
        private Vector3 moveEnd;
        private Quaternion rotateBegin;
        private Quaternion rotateEnd;


        public CharacterViewWrapper(CharacterView view)
        {
            this.view = view;
        }

        public void Destroy()
        {
            view.Destroy();
        }

        public CharacterView GetView()
        {
            return view;
        }

        /// <summary>
        /// Stays 0 until InitParam copies the character's ID.
        /// </summary>
        private int id;
        public int ID
        {
            get { return id; }
        }

        public void InitParam(Character character)
        {
            view.InitParam(character);  
            id = character.ID;
        }

        /// <summary>
        /// Unloads everything before loading, unlike ChangeView, which unloads only the normal
        /// view. The collider is resized only when both the skin and its model exist, but Load is
        /// still called with a null skin.
        /// </summary>
        public void Init(DataCharacterSkin skin)
        {
            view.UnloadAll();
            if (skin != null && skin.model != null) view.SetCollider(skin.model.physicsRadius, skin.model.physicsHeight);
            view.Load(skin);
        }

        public void ChangeView(DataCharacterSkin skin)
        {
            view.UnloadNormalView();
            if (skin != null && skin.model != null) view.SetCollider(skin.model.physicsRadius, skin.model.physicsHeight);
            view.Load(skin);            
        }

        public void SetName(string name)
        {
            view.SetRootName(name);
        }

        public void SetStageUnit(TransformableStageUnit unit)
        {
            view.SetStageUnit(unit);
        }

        public void InitModel(string model, float scale)
        {
            view.UnloadAll();
            view.LoadModel(model, scale);
        }

        public void InitCharacterModel(ModelInfo info)
        {
            view.UnloadAll();
            view.LoadModel(info);
        }

        /// <summary>
        /// Each tween adds delta to its counter. When Increase reports true the transform snaps to
        /// the exact end value and the flag is cleared. Otherwise the transform is interpolated by
        /// the fraction Current / Total. For example, a move with Total 2.5 and Current 1.0 places
        /// the root 40% of the way from moveBegin to moveEnd. The view's own Tick runs after both
        /// tweens.
        /// </summary>
        public void Tick(float delta)
        {
            if (move)
            {
                if (moveCounter.Increase(delta))
                {
                    move = false;
                    view.Root.transform.position = moveEnd;
                }
                else
                {
                    view.Root.transform.position = Vector3.Lerp(moveBegin, moveEnd, moveCounter.Current / moveCounter.Total);
                }
            }

            if (rotate)
            {
                if (rotateCounter.Increase(delta))
                {
                    rotate = false;
                    view.Root.transform.rotation = rotateEnd;
                }
                else
                {
                    view.Root.transform.rotation = Quaternion.Lerp(rotateBegin, rotateEnd, rotateCounter.Current / rotateCounter.Total);
                }
            }

            view.Tick(delta);
        }

        public void SetVisible(bool visible)
        {
            view.Visible = visible;
        }

        /// <summary>
        /// Does nothing when the root is missing or the state is unchanged. It toggles the root's
        /// direct children rather than the root itself, so the root object stays active. Each child
        /// is set to the new value, even a child that was already in that state.
        /// </summary>
        public void SetActive(bool active)
        {
            if (view.Root != null)
                if (this.active != active)
                {
                    this.active = active;
                    var count = view.Root.transform.childCount;
                    for(var i = 0; i < count; ++i)
                    {
                        var c = view.Root.transform.GetChild(i);
                        if (c != null)
                            c.gameObject.SetActive(this.active);
                    }
                }
        }

        public bool CanStopCurrentAction()
        {
            return view.CanStopCurrentAction();
        }

        public void PlayAnimation(string name, float start, float fade, float speed, bool withGFX = true)
        {
            if (withGFX)
                view.PlayGFXActionWithStartTime(name, start, fade, speed);
            else
                view.PlayNoGfxActionWithStartTime(name, start, fade, speed);
        }

        public void StopAnimation()
        {
            view.StopAction();
        }

        /// <summary>
        /// Only the three dissolve effects are handled. Any other value throws
        /// NotImplementedException with the effect's name.
        /// </summary>
        public void PlaySpecialAnimation(CharacterSpecialAnimation effect, float time)
        {
            switch (effect)
            {
                case CharacterSpecialAnimation.FireDissolve:
                    view._FireDissolve(time);
                    break;
                case CharacterSpecialAnimation.ThunderDissove:
                    view._ThunderDissolve(time);
                    break;
                case CharacterSpecialAnimation.PoisonDissove:
                    view._PoisonDissolve(time);
                    break;
                default:
                    throw new NotImplementedException(effect.ToString());
            }
        }

        /// <summary>
        /// Resets the shader and all three rim settings. This also clears any rim look applied by
        /// the Hurt or Frozen flags without clearing those flags' other changes.
        /// </summary>
        public void StopSpecialAnimation()
        {
            view._ResetModelShader();
            view._ResetModelRimColor();
            view._ResetModelRimPower();
            view._ResetModelRimSize();
        }

        public bool IsPlayingAction(string actionName)
        {
            return view.IsPlayingAction(actionName);
        }

        public void PlaySFX(string name)
        {
            view.PlaySFX(name);
        }

        public void SetRTPCValue(float val)
        {
            view.SetSFXRTPCValue(val);
        }

        public void StopSFX()
        {
            view.StopSFX();
        }

        /// <summary>
        /// Returns whatever the view returns for the effect, so a caller can keep and control it.
        /// </summary>
        public IGFX PlayGFX(string path, float lifeTime, float disapperTime, string bone, bool force)
        {
            return view.PlayGFX(path, lifeTime, disapperTime, bone, force);
        }

        public void SetLayer(int layer)
        {
            view.SetModelLayer(layer);
        }

        public void ResetLayer()
        {
            view._ResetModelLayer();
        }

        public void SetStandAction(string action)
        {
            view.SetStandAction(action);
        }

        public void SetMoveActionSpeed(string moveAction, float speed)
        {
            view.SetGFXActionSpeed(moveAction, speed);
        }

        public void StartTransform(Metadata.NPCPresentTemplate present)
        {
            view.StartTransform(ModelInfo.GetMainModelInfo(present.ViewID),
                                ModelInfo.GetChildModelInfo(present.ViewID));
        }

        public void StopTransform()
        {
            view.StopTransform();
        }

        public void Pause()
        {
            view.OnPauseTick();
        }

        public void Resume()
        {
            view.OnResumeTick();
        }

        /// <summary>
        /// Loops until the BitFlag reports empty, passing each value that RemoveGetLowestValue
        /// returns to _EnableOne. A combined flag therefore turns on several features in one call,
        /// starting from the lowest value, and a zero flag does nothing.
        /// </summary>
        public void Enable(CharacterViewFlag flag)
        {
            var f = new BitFlag((uint)flag);
            while(!f.IsEmpty())
                _EnableOne((CharacterViewFlag)f.RemoveGetLowestValue());
        }

        public void Disable(CharacterViewFlag flag)
        {
            var f = new BitFlag((uint)flag);
            while (!f.IsEmpty())
                _DisableOne((CharacterViewFlag)f.RemoveGetLowestValue());
        }

        public void SetCollider(float radius, float height)
        {
            view.SetCollider(radius,height);
        }

        public void SetActionTimeScale(float speed)
        {
            view.SetActionTimeScale(speed);
        }

        /// <summary>
        /// Clearing move stops a running position tween, which would otherwise overwrite this
        /// position on the next Tick.
        /// </summary>
        public void SetPosition(FFVector3 p)
        {
            view.Root.transform.position = p;
            move = false;
        }

        /// <summary>
        /// The duration is distance divided by speed, so the motion runs at a constant rate. For
        /// example, going from (0,0,0) to (3,4,0) at speed 2 takes 5 / 2 = 2.5 time units of Tick
        /// delta. The start is read from the current transform, so calling this again mid-tween
        /// continues from where the root is now.
        /// </summary>
        public void TweenMovePosition(FFVector3 pos, float speed)
        {
            move = true;
            moveBegin = view.Root.transform.position;
            moveEnd = pos;
            moveCounter.Redefine(((moveEnd - moveBegin).magnitude)/speed);
        }

        /// <summary>
        /// This interface member is not supported here and throws on every call.
        /// </summary>
        public void TweendMoveAnimateTo(FFVector3 p, float speed, CharacterTweenMode mode)
        {
            throw new NotSupportedException();
        }

        public void TweenMoveDirection(FFVector3 speed)
        {
            throw new NotSupportedException();
        }

        public FFRotation1 GetRotation()
        {
            return FFRotation1.Quaternion(view.Root.transform.rotation);
        }

        /// <summary>
        /// Clearing rotate stops a running rotation tween, which would otherwise override this
        /// rotation on the next Tick.
        /// </summary>
        public void SetRotation(FFRotation1 dir)
        {
            view.Root.transform.rotation = dir.ToQuaternion();
            rotate = false;
        }

        /// <summary>
        /// Unlike TweenMovePosition, time is the duration itself, not a speed. Quaternion.Lerp
        /// blends from the rotation captured now toward dir.
        /// </summary>
        public void TweenRotation(FFRotation1 dir, float time)
        {
            rotate = true;
            rotateBegin = view.Root.transform.rotation;
            rotateEnd = dir.ToQuaternion();
            rotateCounter.Redefine(time);
        }

        public void SetScale(float scale)
        {
            view.Scale = scale;
        }

        public void ChangeFootGfx(GfxEffectType effectType, float size)
        {
            view.ChangeFootGfx(effectType, size);
        }

        public void Pose(string actionName, float frame)
        {
            view.Pose(actionName, frame);
        }

        #region Enable/Disable submethods

        /// <summary>
        /// Flag values with no matching case fall through the switch and are ignored without error.
        /// </summary>
        void _EnableOne(CharacterViewFlag flag)
        {
            switch (flag)
            {
                case CharacterViewFlag.Renderer:
                    ShowRenderer();
                    break;
                case CharacterViewFlag.Weapon:
                    ShowWeapon();
                    break;
                case CharacterViewFlag.SelectCollider:
                    ShowSelectCollider();
                    break;
                case CharacterViewFlag.Frozen:
                    ShowFrozen();
                    break;
                case CharacterViewFlag.Hurt:
                    ShowHurt();
                    break;
                case CharacterViewFlag.Shell:
                    ShowShell();
                    break;
                case CharacterViewFlag.FootGfx:
                    ShowFootGfx();
                    break;
                case CharacterViewFlag.MinorCharacterVolume:
                    ShowMinorCharacterVolume();
                    break;
                case CharacterViewFlag.Statue:
                    ShowStatue();
                    break;
                case CharacterViewFlag.Action:
                    ShowAction();
                    break;
            }
        }

        void _DisableOne(CharacterViewFlag flag)
        {
            switch (flag)
            {
                case CharacterViewFlag.Renderer:
                    HideRenderer();
                    break;
                case CharacterViewFlag.Weapon:
                    HideWeapon();
                    break;
                case CharacterViewFlag.SelectCollider:
                    HideSelectCollider();
                    break;
                case CharacterViewFlag.Frozen:
                    HideFrozen();
                    break;
                case CharacterViewFlag.Hurt:
                    HideHurt();
                    break;
                case CharacterViewFlag.Shell:
                    HideShell();
                    break;
                case CharacterViewFlag.FootGfx:
                    HideFootGfx();
                    break;
                case CharacterViewFlag.MinorCharacterVolume:
                    HideMinorCharacterVolume();
                    break;
                case CharacterViewFlag.Statue:
                    HideStatue();
                    break;
                case CharacterViewFlag.Action:
                    HideAction();
                    break;
            }
        }

        #endregion

        public FFVector3 GetBonePosition(string bone)
        {
            return view.GetBonePostion(bone);
        }

        public void Unload()
        {
            view.UnloadAll();
        }

        void ShowRenderer()
        {
            view.Render = true;
        }

        void HideRenderer()
        {
            view.Render = false;
        }

        void ShowWeapon()
        {
            view.WeaponVisible = true;
        }

        void HideWeapon()
        {
            view.WeaponVisible = false;
        }

        void ShowSelectCollider()
        {
            view.Selectable = true;
        }

        void HideSelectCollider()
        {
            view.Selectable = false;
        }

        /// <summary>
        /// Frozen replaces the main texture and the rim color. HideFrozen resets both, which also
        /// removes a rim color set by Hurt.
        /// </summary>
        void ShowFrozen()
        {
            view._SetModelMainTexture("t_ice");
            view._SetModelRimColor(new Color(0.5098039f, 0.8235294f, 1f));
        }

        void HideFrozen()
        {
            view._ResetModelMainTexture();
            view._ResetModelRimColor();
        }

        /// <summary>
        /// Hurt changes rim color, power and size. HideHurt resets all three, which also undoes the
        /// rim color set by Frozen.
        /// </summary>
        void ShowHurt()
        {
            view._SetModelRimColor(new Color(0.47f, 0.27f, 0.114f, 1f));
            view._SetModelRimPower(3);
            view._SetModelRimSize(0.5f);
        }

        void HideHurt()
        {
            view._ResetModelRimColor();
            view._ResetModelRimPower();
            view._ResetModelRimSize();

        }

        void ShowShell()
        {
            view._ShowShell();
        }

        void HideShell()
        {
            view._HideShell();
        }

        void ShowFootGfx()
        {
            view.LoadFootGfx();
        }

        void HideFootGfx()
        {
            view.UnloadFootGfx();
        }

        /// <summary>
        /// Writes the same sound parameter as SetRTPCValue, so whichever call runs last decides the
        /// value. Disabling the flag sets it back to 1.
        /// </summary>
        void ShowMinorCharacterVolume()
        {
            view.SetSFXRTPCValue(Config.fight.audio.minorCharacterVolume);
        }

        void HideMinorCharacterVolume()
        {
            view.SetSFXRTPCValue(1);
        }

        /// <summary>
        /// Removes the statue look by resetting the whole shader, which may also clear other shader
        /// changes made through the view.
        /// </summary>
        void HideStatue()
        {
            view.ResetShader();
        }

        void ShowStatue()
        {
            view.SetStatue();
        }

        void HideAction()
        {
            view.EnableAction(false);
        }

        void ShowAction()
        {
            view.EnableAction(true);
        }
    }
}
