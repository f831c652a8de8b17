/*
 * Spawns clones of a prefab around this object at a fixed interval, each with a random offset,
 * rotation and scale, and destroys each one startLifeTime seconds after it spawned. Emission
 * starts startDelay seconds after enable and stops stopDelay seconds after enable. No more than
 * maxParticles clones are alive at once. Live clones wait in a queue in spawn order; with a fixed
 * lifetime the front one expires first, so Update stops checking at the first clone not yet due.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace Unique.Scripts
{
    [System.Serializable]
    public struct RangeVector3
    {
        public float xMin, xMax;
        public float yMin, yMax;
        public float zMin, zMax;

        /// <summary>
        /// Each axis is drawn on its own; when an axis has min equal to max, that value is used.
        /// </summary>
        public Vector3 Rand()
        {
            float xRand = Random.Range(xMin, xMax);
            float yRand = Random.Range(yMin, yMax);
            float zRand = Random.Range(zMin, zMax);
            return new Vector3(xRand, yRand, zRand);
        }
    }

    public class MBParticleCreator : MonoBehaviour
    {
        public GameObject prefab = null;
        public float startDelay = 0f;
        public float startLifeTime = 5f;
        public float stopDelay = 3600f;
        public int countPerEmission = 1;
        public float emissionInterval = 1f;
        public int maxParticles = 2;
        public RangeVector3 position;
        public RangeVector3 rotation;
        public RangeVector3 localScale = new RangeVector3 { xMin = 1f, xMax = 1f, yMin = 1f, yMax = 1f, zMin = 1f, zMax = 1f };
        public bool constrain = true;
        public bool followParent = false;

        /// <summary>
        /// destroyTime is an absolute Time.time value, not a duration.
        /// </summary>
        private struct Data
        {
            public float destroyTime;
            public GameObject go;

            public Data(float destroyTime, GameObject go)
            {
                this.destroyTime = destroyTime;
                this.go = go;
            }
        }


        private Transform _transform;
        private float _nextSpawnTime;
        private float _stopTime;
        private string _resourceKey;

        private readonly Queue<Data> _particles = new Queue<Data>();

        void OnEnable()
        {
            _transform = transform;
            _nextSpawnTime = Time.time + startDelay;
            _stopTime = Time.time + stopDelay;
            // Cached because the prefab's name is the pool key.
            _resourceKey = null != prefab ? prefab.name : string.Empty;
        }

        void OnDestroy()
        {
            // Clones parented to this object go with it, so only unparented ones are destroyed
            // here.
            if (followParent)
                return;

            while (_particles.Count > 0)
            {
                _particles.Dequeue().go.Destroy();
            }
        }

        void Update()
        {
            if (Time.time < _stopTime && Time.time >= _nextSpawnTime)
            {
                // Example: maxParticles 2, countPerEmission 1, interval 1, lifetime 5. One clone
                // spawns at each of the first two ticks, and later ticks spawn nothing until the
                // first clone expires at five seconds. A full queue gives zero or a negative
                // count, so nothing spawns.
                int count = Mathf.Min(maxParticles - _particles.Count, countPerEmission);
                if (count > 0)
                {
                    for (int i = 0; i < count; ++i)
                    {
                        _CreateParticle(_resourceKey, prefab);
                    }
                }
                // Added to the schedule rather than to Time.time, so a late frame does not push
                // later ticks back; each frame still handles at most one tick.
                _nextSpawnTime += emissionInterval;
            }

            while (_particles.Count > 0)
            {
                Data data = _particles.Peek();
                // Returns rather than breaks, since nothing follows the loop.
                if (Time.time < data.destroyTime)
                    return;

                data.go.Destroy();
                _particles.Dequeue();
            }
        }

        private void _CreateParticle(string key, GameObject p)
        {
            GameObject go = PrefabPoolMan.CloneOnly(key, p, true);
            if (null != go)
            {
                Transform tr = go.transform;
                if (followParent)
                {  
                    // Parented before placement, so the world position set below still holds and
                    // the random rotation is relative to this object.
                    tr.parent = _transform;
                }

                // The offset is turned by this object's rotation, so the ranges follow its local
                // axes but ignore its scale.
                tr.position = _transform.position + _transform.rotation * position.Rand();
                // Relative to this object when parented, and to the world otherwise.
                tr.localEulerAngles = rotation.Rand();

                if (constrain)
                {
                    // Uniform scale uses only the x range; the y and z ranges are ignored in this
                    // mode.
                    float randScale = Random.Range(localScale.xMin, localScale.xMax);
                    tr.localScale = new Vector3(randScale, randScale, randScale);
                }
                else
                {
                    tr.localScale = localScale.Rand();
                }

                // A failed clone is never queued and does not count toward maxParticles.
                _particles.Enqueue(new Data(Time.time + startLifeTime, go));
            }
        }
    }
}
