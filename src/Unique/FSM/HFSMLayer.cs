/*
 * Defines LayerTag, a layer address held as an int array path, and LayerEvent, which carries one.
 * AnyLayer has a null array and TopLayer a shared one-element array. AddLayer builds a longer path
 * by copying, and CheckEquals compares two tags by their paths.
 */
using System;

namespace Unique.FSM
{
    public class LayerEvent : Event
    {
        public LayerTag Layer;

        public bool Used;

        public LayerEvent(int id, LayerTag layer)
            : base(id)
        {
            this.Layer = layer;
        }
    }

    /// <summary>
    /// 事件层标记
    /// </summary>
    public struct LayerTag
    {
        /// <summary>
        /// 表示任何层
        /// </summary>
        private static LayerTag _anyLayer = default(LayerTag);

        public static LayerTag AnyLayer
        {
            get { return _anyLayer; }
        }

        /// <summary>
        /// 栈顶层标记
        /// </summary>
        private static LayerTag _topLayer;

        /// <summary>
        /// 栈顶层标记
        /// </summary>
        public static LayerTag TopLayer
        {
            get
            {
                // Created on first access and stored in the static field, so every later TopLayer
                // copy shares one array holding 0. A write through the indexer of any copy changes
                // it for all of them.
                if (_topLayer.layers == null)
                {
                    _topLayer.layers = new int[1];
                }
                return _topLayer;
            }
        }

        public int[] layers;

        public int this[int index]
        {
            get { return layers[index]; }
            set { layers[index] = value; }
        }

        /// <summary>
        /// 判断是否任意比较都匹配的标记
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool CheckEquals(LayerTag other)
        {
            // Identical arrays, including two nulls, match. Otherwise only this tag's length is
            // compared, so [0] matches [0, 2], and AnyLayer matches only another tag with a null
            // array.
            if (layers == other.layers)
            {
                return true;
            }
            else if (layers == null || other.layers == null)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < layers.Length; i++)
                {
                    if (layers[i] != other[i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns a new tag with subLayer appended to a copied array and leaves this tag
        /// unchanged; for example, TopLayer.AddLayer(3) gives [0, 3]. The array must be non-null,
        /// so AnyLayer can't be extended.
        /// </summary>
        public LayerTag AddLayer(int subLayer)
        {
            var copy = new int[this.layers.Length + 1];
            System.Buffer.BlockCopy(this.layers, 0, copy, 0, this.layers.Length * sizeof(int));
            copy[this.layers.Length] = subLayer;
            return new LayerTag { layers = copy };
        }
    }
}
