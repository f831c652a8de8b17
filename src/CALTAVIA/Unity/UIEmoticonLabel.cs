/*
 * Extends an NGUI label so inline emoticons take part in text layout. Once InitSymbolList receives
 * a symbol list, the wrapping, size, printing, caret and character-position routines switch to
 * NGUIText variants that take that list and per-line heights; WrapText and CalculatePrintedSize
 * fill lineHeights for the print routines to read. PrintText also fills infoList with placed
 * emoticon rectangles, and UpdateSymbols turns these into UIEmoticonSprite children, reusing the
 * previous pass's sprites and leaving the rest on a stack that LateUpdate hands to the shared
 * EmoticonSymbolMan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class UIEmoticonLabel : UILabel
    {
        private List<EmoticonSymbol> totalSymbolList;

        // NGUIText 底层GetEmoticonSpriteName 方法会把解析的表情集合存储在这里
        private List<EmoticonSymbolInfo> infoList;

        // 记录创建的 UIEmoticonSprite
        private List<UIEmoticonSprite> _symbolObjectList;

        // 待回收的 UIEmoticonSprite 队列
        private Stack<UIEmoticonSprite> _prepareToRemoveObjectStack;

        protected override void PrintText(string contex, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
        {
            if (!hasInitSymbolList)
            {
                base.PrintText(contex, verts, uvs, cols);
                return;
            }


            if (infoList == null)
            {
                infoList = new List<EmoticonSymbolInfo>();
            }


            NGUIText.PrintWithSymbol(contex, totalSymbolList, lineHeights, verts, uvs, cols, ref infoList);

            // Sprite placement comes after printing so it uses the infoList from this pass.
            UpdateSymbols();
        }

        protected override bool WrapText(string contex, out string finalText, bool keepCharCount)
        {
            if (!hasInitSymbolList)
            {
                return base.WrapText(contex, out finalText, keepCharCount);
            }


            bool needWrap = NGUIText.WrapText(contex, out finalText, keepCharCount);

            // Line heights depend on the symbols and are read later by the print routines, so
            // every wrap recomputes them.
            NGUIText.GetLineHeightList(contex, ref lineHeights, totalSymbolList);

            return needWrap;
        }
        protected override Vector2 CalculatePrintedSize(string contex)
        {
            if (!hasInitSymbolList)
            {
                return base.CalculatePrintedSize(contex);
            }


            NGUIText.GetLineHeightList(contex, ref lineHeights, totalSymbolList);

            return NGUIText.CalculatePrintedSizeWithSymbol(contex, totalSymbolList, lineHeights);
        }

        protected override void PrintExactCharacterPositions(string text, BetterList<Vector3> verts, BetterList<int> indices)
        {
            if (!hasInitSymbolList)
            {
                base.PrintExactCharacterPositions(text, verts, indices);
                return;
            }
            NGUIText.PrintExactCharacterPositionsWithSymbol(text, verts, indices, lineHeights, totalSymbolList);
        }

        protected override void PrintCaretAndSelection(string text, int start, int end, BetterList<Vector3> caret, BetterList<Vector3> highlight)
        {
            if (!hasInitSymbolList)
            {
                base.PrintCaretAndSelection(text, start, end, caret, highlight);
                return;
            }
            NGUIText.PrintCaretAndSelectionWithSymbol(text, start, end, caret, highlight, totalSymbolList, lineHeights);
        }

        private List<int> lineHeights = new List<int>();
        private bool hasInitSymbolList = false;

        void LateUpdate()
        {
            // Once per frame, passes the sprites still waiting in the pending stack to
            // EmoticonSymbolMan's Dealloc.
            Bean<EmoticonSymbolMan>.Instance.Dealloc(_prepareToRemoveObjectStack);
        }

        public void InitSymbolList(List<EmoticonSymbol> list)
        {
            // A null list installs an empty symbol list but leaves hasInitSymbolList as it was, so
            // a label that was never given symbols keeps the plain UILabel paths.
            if (list == null)
            {
                // 外部没有添加表情元素
                totalSymbolList = new List<EmoticonSymbol>();
                return;
            }


            totalSymbolList = list;

            hasInitSymbolList = true;
        }

        private void UpdateSymbols()
        {
            if (infoList == null || totalSymbolList == null) return;


            if (_symbolObjectList == null)
            {
                _symbolObjectList = new List<UIEmoticonSprite>();
            }


            // 将上一次的 UIEmoticonSprite reset 放入回收队列
            if (_prepareToRemoveObjectStack == null)
            {
                _prepareToRemoveObjectStack = new Stack<UIEmoticonSprite>();
            }


            // Pushing from the end puts the first sprite on top, so the loop below reuses sprites
            // in their previous order. For example, [a, b, c] pushes c, b, a and pops a first.
            for (int i = _symbolObjectList.Count - 1; i >= 0; --i)
            {
                _prepareToRemoveObjectStack.Push(_symbolObjectList[i]);
            }


            _symbolObjectList.Clear();



            foreach (EmoticonSymbolInfo info in infoList)
            {
                // Infos whose index falls outside totalSymbolList are ignored, as are empty
                // symbols below.
                if (info.idx < 0 || info.idx >= totalSymbolList.Count) continue;


                // 获取当前需要显示的表情数据
                EmoticonSymbol item = totalSymbolList[info.idx];
                if (item.IsEmptySymbol)
                {
                    continue;
                }


                UIEmoticonSprite sprite;
                // 如果回收队列中存在未使用的对象，则重用它们
                if (_prepareToRemoveObjectStack.Count > 0)
                {
                    sprite = _prepareToRemoveObjectStack.Pop();
                }
                else
                {
                    sprite = Bean<EmoticonSymbolMan>.Instance.Alloc();
                    if (sprite == null)
                    {
                        // When the manager cannot supply a sprite, the remaining emoticons of this
                        // pass are not shown.
                        return;
                    }

                    // Only new sprites need parenting; reused ones are already children of this
                    // label.
                    CALTAVIA.Game.CommonTools.SetParentWithLayer(sprite.cachedTransform, this.cachedTransform);
                }


                // Alpha is reset because HideAllSymbol or DeActiveEmoticonSprite may have set it
                // to 0.
                sprite.alpha = 1f;
                ApplyEmoticonShow(sprite, info, item.ResourceId, item.type);
                _symbolObjectList.Add(sprite);
            }
        }

        private void ApplyEmoticonShow(UIEmoticonSprite sprite, EmoticonSymbolInfo info, int symbolId, ESymbolType type)
        {
            // info.rect holds positions measured from the label's top-left corner. p2 shifts them
            // by the pivot into the label's local space: p2 = (-pivot.x * width, (1 - pivot.y) *
            // height). For example, a centered pivot (0.5, 0.5) on a 200 x 40 label gives p2 =
            // (-100, 20).
            Vector3 p1 = new Vector3(info.rect.center.x, info.rect.center.y, 0);
            Vector3 p2 = (Vector3) pivotOffset;
            p2.x *= -1;
            p2.x *= width;
            p2.y = -(p2.y - 1);
            p2.y *= height;

            sprite.transform.localPosition = p1 + p2;


            // Each symbol type selects its own config setter; a type not listed here leaves the
            // sprite's id as it was.
            switch (type)
            {
                case ESymbolType.ChatEmoticon:
                    {
                        sprite.SetChatConfId(symbolId);
                    }
                    break;
                case ESymbolType.TeamEmoticon:
                    {
                        sprite.SetTeamConfId(symbolId);
                    }
                    break;
                case ESymbolType.TeamRoomEmoticon:
                    {
                        sprite.SetTeamRoomConfId(symbolId);
                    }
                    break;
                case ESymbolType.TeamRewardEmoticon:
                    {
                        sprite.SetTeamRewardConfId(symbolId);
                    }
                    break;
                case ESymbolType.CommonEmoticon:
                    {
                        sprite.SetCommonEmoticonId(symbolId);
                    }
                    break;
            }


            // Sitting one depth above the label draws the emoticon over the text. The size is the
            // laid-out rect truncated to whole pixels.
            sprite.depth = this.depth + 1;
            sprite.width = (int) info.rect.width;
            sprite.height = (int) info.rect.height;
        }

        /// <summary>
        /// Makes every sprite waiting in the pending stack transparent, without removing any from
        /// the stack.
        /// </summary>
        private void DeActiveEmoticonSprite()
        {
            if (_prepareToRemoveObjectStack == null || _prepareToRemoveObjectStack.Count == 0) return;


            var it = _prepareToRemoveObjectStack.GetEnumerator();
            while (it.MoveNext())
            {
                if (it.Current != null)
                {
                    it.Current.alpha = 0;
                }
            }
        }

        /// <summary>
        /// Hides the current emoticons by alpha alone; they stay in the list and are recycled on
        /// the next print.
        /// </summary>
        public void HideAllSymbol()
        {
            if (_symbolObjectList == null || _symbolObjectList.Count == 0) return;


            for (int i = 0; i < _symbolObjectList.Count; ++i)
            {
                _symbolObjectList[i].alpha = 0;
            }
        }
    }
}
