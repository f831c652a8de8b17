/*
 * Scrolls the main texture offset of one of this renderer's materials at speed units per second
 * once startDelay has passed, keeping each offset component inside one texture repeat.
 */
using UnityEngine;

namespace Unique.Scripts
{
    [RequireComponent(typeof(Renderer))]
    internal class MBTextureUVAnimator : MonoBehaviour 
    {
        public float startDelay = 0f;

        /// <summary>
        /// Only values from 1 to the material count minus 1 are used; -1, 0 or anything out of
        /// range picks material 0.
        /// </summary>
        public int materialIndex = -1;

        public Vector2 speed = Vector2.zero;

        private float _startTime;

        private Material _material;

        private float _offsetX;
        private float _offsetY;

        void OnEnable()
        {
            // The delay counts from each enable; the accumulated offsets are not reset, so
            // scrolling resumes where it stopped.
            this._startTime = Time.time + startDelay;
            // Renderer.materials gives this renderer its own copies, so the scrolling does not
            // change the shared material.
            Material[] materials = GetComponent<Renderer>().materials; 

            if (materials.Length > 0)
            {
                var finalIndex = (materialIndex > 0 && materialIndex < materials.Length) ? materialIndex : 0;
                this._material = materials[finalIndex]; 
            }
            else
            {
                // Without any material there is nothing to scroll, so the component turns itself
                // off.
                this.enabled = false;
            }
        }

        void Update()
        {
            if (Time.time > _startTime)
            {
                if (speed.x != 0f)
                {
                    this._offsetX += Time.deltaTime * speed.x;
                    // Removing the integer part keeps the sign, so 1.3 becomes 0.3 and -1.2
                    // becomes -0.2.
                    this._offsetX -= (int) this._offsetX;
                }

                if (speed.y != 0f)
                {
                    this._offsetY += Time.deltaTime * speed.y;
                    this._offsetY -= (int) this._offsetY;
                }

                this._material.mainTextureOffset = new Vector2(this._offsetX, this._offsetY);
            }
        }
    }
}
