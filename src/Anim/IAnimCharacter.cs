/*
 * Declares the commands that the hero and monster interfaces inherit. These cover moving, playing,
 * pausing and resuming actions and 3D sounds, attaching a GameObject to a bone, swapping and
 * restoring the model, and talking. It also declares queries for movement, death, action names and
 * lengths, along with AI, shadow and weapon toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Anim
{
    public interface IAnimCharacter : IAnimImplement
    {
        // move
        void DoMoveTo(Vector3 pos);
        // action
        void DoPlayAction(string actionName, float speed, float startTime, float fadeTime, bool enableGfx);
        void DoPauseAction();
        void DoResume3DSound();
        void DoPause3DSound();
        void DoResumeAction();
        bool DoAttachResource(GameObject res, string bone);
        void DoPlay3DSound(int id, string sound);
        void DoStop3DSound(int id, string sound);
        // model
        void DoChangeModel(int id);
        /// <summary>
        /// Takes no id, unlike DoChangeModel, which it pairs with.
        /// </summary>
        void DoResetChangeModel();
        // talk
        void DoTalk(string content);
        bool Moving { get; }
        bool IsDead { get; }
        string ParseActionName(string actionName, bool builtin);
        float GetActionLength(string actionName);
        void SetAIEnabled(bool enabled);
        bool ShadowVisible { get; set; }
        bool WeaponVisible { get; set; }
        IEnumerable<KeyValuePair<string, string>> GetActionNames(bool enableGfx);
    }
}
