/*
 * Makes this object follow one or more target transforms in LateUpdate. With exactly one target
 * and all three rotation axes linked, it copies that target's position and rotation, and
 * linkPosition flags and offsets are ignored. Otherwise it averages the non-null targets'
 * positions and Euler angles per axis, adds the offset on linked axes, and keeps the object's own
 * value on unlinked axes. Both paths can blend toward the result by SmoothFactor. XYZBool carries
 * the per-axis flags and offsets, and Init copies them in along with the targets.
 */
using System;
using UnityEngine;

namespace Unique.Scripts
{
    [Serializable]

	public class XYZBool 
	{
        /// <summary>
        /// The flag chooses whether the axis follows the targets, and the offset is added after
        /// averaging only on a linked axis.
        /// </summary>
        public bool linkX;
        public float xOffset = 0f;

        public bool linkY;
        public float yOffset = 0f;

        public bool linkZ;
        public float zOffset = 0f;

        /// <summary>
        /// Copies field by field, so the linker keeps its own instances; a null other throws
        /// NullReferenceException on the first field read.
        /// </summary>
        public void Assign(XYZBool other)
        {
            if (this == other)
                return;

            this.linkX = other.linkX;
            this.xOffset = other.xOffset;
            this.linkY = other.linkY;
            this.yOffset = other.yOffset;
            this.linkZ = other.linkZ;
            this.zOffset = other.zOffset;
        }
    }



	public class MBObjectLinker : MonoBehaviour
    {
        public XYZBool linkPosition = new XYZBool();
        public XYZBool linkRotation = new XYZBool();

        public Transform[] tagetObject;
        /// <summary>
        /// The multi-target path recounts this from zero every frame, so the values set in Start
        /// and Init are overwritten before use.
        /// </summary>
        private float objectCount;

        public bool Smooth { get; set; }
        /// <summary>
        /// The weight given to the new value: 1 snaps to it and 0 keeps the last value.
        /// </summary>
        public float SmoothFactor { get; set; }

        /// <summary>
        /// Starts at the zero vector, so the first smoothed frame blends from the world origin.
        /// </summary>
        private Vector3 lastPosition;
        private Vector3 lastRotation;
        /// <summary>
        /// Identity is the marker for no rotation stored yet.
        /// </summary>
        private Quaternion lastRotation_SingleTarget = Quaternion.identity;

        private Transform _transform;

        private void Start()
        {
            objectCount = tagetObject.Length;
            this._transform = transform;
        }

        private void LateUpdate()
        {
            // A null target array leaves the object where it is.
            if (tagetObject == null)
                return;

            if (tagetObject.Length == 1 && linkRotation.linkX && linkRotation.linkY && linkRotation.linkZ)
            {
                Transform target = tagetObject[0];

                if (Smooth)
                {
                    Vector3 position = target.position;
                    // Example: target x 10, last x 0 and SmoothFactor 0.25 give x 2.5.
                    position = position * SmoothFactor + lastPosition*(1f - SmoothFactor);

                    this._transform.position = position;
                    this.lastPosition = this._transform.position;

                    // While no rotation is stored yet (identity), the target rotation is copied
                    // directly; after that the object slerps from the last stored rotation.
                    if (lastRotation_SingleTarget != Quaternion.identity)
                    {
                        this._transform.rotation = Quaternion.Slerp(lastRotation_SingleTarget, target.rotation, SmoothFactor);
                    }
                    else
                    {
                        this._transform.rotation = target.rotation;
                    }
                    // Stored after the assignment, so the next frame slerps from what was actually
                    // applied.
                    lastRotation_SingleTarget = this._transform.rotation;
                }
                else
                {
                    this._transform.position = target.position;
                    this._transform.rotation = target.rotation;
                }
            }
            else
            {
                // The general path handles several targets, or one target without all rotation
                // axes linked.
                objectCount = 0;
                float xPosition = 0;
                float yPosition = 0;
                float zPosition = 0;

                float xRotation = 0;
                float yRotation = 0;
                float zRotation = 0;
                for (int i = 0; i != tagetObject.Length; i++)
                {
                    var target = tagetObject[i];
                    if (target == null)
                        continue;

                    xPosition += target.position.x;
                    yPosition += target.position.y;
                    zPosition += target.position.z;

                    // Euler angles are summed as Unity returns them, in the 0 to 360 range;
                    // targets at y 90 and 110 average to 100.
                    xRotation += target.eulerAngles.x;
                    yRotation += target.eulerAngles.y;
                    zRotation += target.eulerAngles.z;

                    ++objectCount;
                }

                // With no non-null targets the divisor becomes 1, so the sums stay 0 and linked
                // axes land on their offsets alone.
                if (objectCount == 0f)
                {
                    objectCount = 1.0f;
                }

                // An unlinked axis keeps the object's current value, so averaging and offset do
                // not apply to it.
                if (!linkPosition.linkX)
                {
                    xPosition = this._transform.position.x;
                }
                else
                {
                    xPosition /= objectCount;
                    xPosition += linkPosition.xOffset;
                }

                if (!linkPosition.linkY)
                {
                    yPosition = this._transform.position.y;
                }
                else
                {
                    yPosition /= objectCount;
                    yPosition += linkPosition.yOffset;
                }

                if (!linkPosition.linkZ)
                {
                    zPosition = this._transform.position.z;
                }
                else
                {
                    zPosition /= objectCount;
                    zPosition += linkPosition.zOffset;
                }

                //x rotation
                if (!linkRotation.linkX)
                {
                    xRotation = this._transform.eulerAngles.x;
                }
                else
                {
                    xRotation /= objectCount;
                    xRotation += linkRotation.xOffset;
                }

                //y rotation
                if (!linkRotation.linkY)
                {
                    yRotation = this._transform.eulerAngles.y;
                }
                else
                {
                    yRotation /= objectCount;
                    yRotation += linkRotation.yOffset;
                }

                //z rotation
                if (!linkRotation.linkZ)
                {
                    zRotation = this._transform.eulerAngles.z;
                }
                else
                {
                    zRotation /= objectCount;
                    zRotation += linkRotation.zOffset;
                }

                // The whole vector is blended, including unlinked axes, which hold the current
                // value and therefore blend between current and last.
                if (Smooth)
                {
                    Vector3 position = new Vector3(xPosition, yPosition, zPosition);
                    position = position*SmoothFactor + lastPosition*(1f - SmoothFactor);

                    this._transform.position = position;
                    this.lastPosition = this._transform.position;

                    Vector3 rotation = new Vector3(xRotation, yRotation, zRotation);
                    // Euler angles blend linearly per component, not along the shortest arc.
                    rotation = rotation*SmoothFactor + lastRotation*(1f - SmoothFactor);

                    this._transform.eulerAngles = rotation;
                    this.lastRotation = this._transform.eulerAngles;
                }
                else
                {
                    this._transform.position = new Vector3(xPosition, yPosition, zPosition);
                    this._transform.eulerAngles = new Vector3(xRotation, yRotation, zRotation);
                }
            }
        }

        /// <summary>
        /// Copies the flags and offsets before setting the targets.
        /// </summary>
        public void Init(XYZBool position, XYZBool rotation, params UnityEngine.Transform[] targets)
        {
            this.linkPosition.Assign(position);
            this.linkRotation.Assign(rotation);

            this.Init(targets);
        }

        public void Init( params Transform[] targets)
        {
            this.tagetObject = targets;
            // The array is stored by reference, so later changes to it are seen in LateUpdate.
            this.objectCount = targets.Length;
        }
    }
}
