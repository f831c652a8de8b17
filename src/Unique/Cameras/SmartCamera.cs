/*
 * Declares two plain types for camera code. The first is event data that says whether a camera
 * will be enabled, and it carries the Cancel flag inherited from CancelEventArgs. The second is a
 * mutable set of damping settings with two Counters.
 */
using UnityEngine;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using Unique;
using CALTAVIA;
using LitJson;
using Client;
using Client.Character;
using Metadata;

namespace Unique.Cameras
{
    public class SetCameraEnabledEventArgs : CancelEventArgs
    {
        private bool enabled = false;

        /// <summary>
        /// The target state is fixed at construction, and WillBeEnabled exposes it read-only.
        /// </summary>
        public SetCameraEnabledEventArgs(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool WillBeEnabled
        {
            get { return enabled; }
        }
    }

    public class DampingStruct
    {
        public int DampingKey;
        public float DampingFactor { get; set; }
        public float DampingAmplitude { get; set; }
        public float DampingFrequency { get; set; }
        public Vector3 DampingDirection { get; set; }
        public bool DampingRandom { get; set; }
        public Counter DampingTimer = new Counter(0f);
        public Counter DampingCD = new Counter(0f);
    }
}
