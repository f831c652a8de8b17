/*
 * Shows an unlocked eidolon's activation costs in a fixed row of icons, and hides the whole view
 * when the eidolon is null, still locked or has no costs.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonActivationCost : GUIView
    {
        [SerializeField]
        UIUnifiedIcon[] icons;
        
        public void Setup(DataEidolon eidolon)//英灵激活消耗设置
        {
            if (eidolon == null || !eidolon.Unlocked)
            {
                Clear();
                return;
            }
            gameObject.SetActive(true);
            
            var costs = eidolon.ActivationCosts;
            // A null cost array or icon array counts as empty.
            int iconSize = costs == null ? 0 : costs.Length;
            int itemSize = icons == null ? 0 : icons.Length;

            if (iconSize <= 0)
            {
                Clear();
                return;
            }

            // Only the smaller count is filled. For example, 3 costs and 5 icons fill icons 0–2
            // and clear icons 3–4, while 5 costs and 3 icons show only the first 3 costs.
            int size = iconSize < itemSize ? iconSize : itemSize;
            int iconIndex = 0;
            UIUnifiedIcon item = null;
            while (iconIndex < size) // 先显示data数据
            {
                item = icons[iconIndex];
                if (item != null)
                {
                    item.SetActive(true);
                    item.Params.OnlyMain = true;
                    item.Params.ShowTip = true;
                    item.ShowEx(costs[iconIndex]);
                }
                ++iconIndex;
            }
            while (iconIndex < itemSize) // 再对剩余的单位进行处理
            {
                item = icons[iconIndex];
                if (item != null)
                    item.Clear();
                ++iconIndex;
            }
        }

        /// <summary>
        /// Hides every icon, then the view itself.
        /// </summary>
        private void Clear()
        {
            for (int i = 0; i < icons.Length; ++i)
            {
                icons[i].SetActiveEx(false);
            }
            gameObject.SetActive(false);
        }
    }
}
