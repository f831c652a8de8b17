/*
 * Plays a sprite-sheet animation by moving the texture offset of this renderer's own material
 * instance through a rows by columns grid at fps frames per second, starting at the top-left cell.
 * Start fixes the grid and tile size, and Update works out the frame from elapsed time and writes
 * the offset only when the cell changes.
 */
using UnityEngine;

namespace Unique.Scripts
{
    [RequireComponent(typeof(Renderer))]
    internal class MBSpriteSheet : MonoBehaviour
    {
        public int rows = 2;
        public int columns = 2;
        public float fps = 10;

        private float _startTime;

        private Material _material;

        private float _scaleX;
        private float _scaleY;
        private int _sheetSize;
        /// <summary>
        /// Starting at int.MaxValue makes the first Update always write an offset.
        /// </summary>
        private int _lastIndexX = int.MaxValue;
        private int _lastIndexY = int.MaxValue;

        private void Start()
        {
            this._startTime = Time.time;
            _material = GetComponent<Renderer>().material;
            // Clamped to at least 1, so the sheet size and the divisions are never zero.
            columns = Mathf.Max(1, columns);
            rows = Mathf.Max(1, rows);

            _sheetSize = columns*rows;
            _scaleX = 1f/columns;
            _scaleY = 1f/rows;
            _material.mainTextureScale = new Vector2(_scaleX, _scaleY);
        }
        void Update()
        {
            // Example: fps 10, a 2 by 2 grid and 0.55 seconds give frame 5 % 4 = 1, so row 0 and
            // column 1.
            var index = (int)((Time.time -_startTime) * fps) % _sheetSize;
            var indexY = index / columns;
            var indexX = index - columns*indexY;

            if (_lastIndexX != indexX || _lastIndexY != indexY)
            {
                _lastIndexX = indexX;
                _lastIndexY = indexY;

                var x = _scaleX*indexX;
                // Rows are counted from the top, while texture y runs upward; with 2 rows, row 0
                // is at y 0.5.
                var y = _scaleY*(rows - indexY - 1);

                _material.SetTextureOffset("_MainTex", new Vector3(x, y));
            }
        }
    }
}
