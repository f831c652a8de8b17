using UnityEngine;
using System;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// Describes one inline symbol: the character sequence that stands for it and the box it
    /// occupies in a line of text.
    /// </summary>
    [Serializable]
    public class EmoticonSymbol : ITextSymbol
    {
        public ESymbolType type;
        private int mLength = 0;
        private int mOffsetX = 0;
        private int mOffsetY = 0;
        private int mWidth = 0;
        private int mHeight = 0;
        private int mAdvance = 0;
        private int mWholeHeight = 0;

        public int ResourceId;
        public string Sequence;
        public string Emotname;

        string ITextSymbol.sequence { get { return Sequence; } }

        public bool IsEmptySymbol
        {
            get { return type == ESymbolType.Empty; }
        }

        // Length of the sequence (in characters)
        public int length
        {
            get
            {
                // The length is cached on first read and never recomputed, so reassigning Sequence
                // afterwards leaves a stale length; an empty sequence is re-measured each call.
                if (mLength == 0) mLength = Sequence.Length;
                return mLength;
            }
        }

        // Offset from left to right
        public int offsetX { get { return mOffsetX; } }

        // Offset above the line
        public int offsetY { get { return mOffsetY; } }

        // Width of the sprite
        public int width { get { return mWidth; } }

        // Height of the sprite
        public int height { get { return mHeight; } }

        // Horizontal advance
        public int advance { get { return mAdvance; } }

        // Height of the area that isn't spanned by the text, part of which can be covered by emoticon
        public int wholeHeight { get { return mWholeHeight; } }

        public EmoticonSymbol(int resourceId, string sequence, int offsetX, int offsetY, int width, int height, ESymbolType symBoolType, string emotname = "")
        {
            ResourceId = resourceId;
            Sequence = sequence;
            mOffsetX = offsetX;
            mOffsetY = offsetY;
            mWidth = width;
            mHeight = height;
            // Padding applies on both sides, so offsetX 2 and width 24 give an advance of 28.
            mAdvance = offsetX * 2 + width;
            // Same for height: offsetY 2 and height 26 give a whole height of 30.
            mWholeHeight = offsetY * 2 + height;
            type = symBoolType;
            Emotname = emotname;
        }
    }

    [Serializable]
    public class EmoticonSymbolInfo : ITextSymbolInfo
    {
        public int idx;
        public Rect rect;

        void ITextSymbolInfo.Set(int symbolIndex, Rect symbolRect) { idx = symbolIndex; rect = symbolRect; }
    }
}
