/*
 * Exposes the game's own camera so animation can hide or show it, update its transform, parent
 * children to it and read its view settings.
 */
using UnityEngine;

namespace Anim
{
    public interface IAnimGameCamera
    {
        bool Hide();
        void Show();
        void UpdateTransform();
        void AttachChild(Transform child);
        Vector3 WorldPosition { get; }
        Quaternion WorldRotation { get; }
        float FieldOfView { get; }
        float Far { get; }
        float Near { get; }
        Color BackgroundColor { get; }
    }

}
