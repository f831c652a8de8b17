/*
 * Assigns each window command a depth level by walking the command configuration tree from
 * CmdRoot, and converts levels to depths in steps of DepthGap. CalcuateDepth rebuilds the table
 * and the maximum, then asks the architecture manager to reapply window depths. GetDepth triggers
 * a one-time Init once the command config has loaded.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA.Unity
{
    public class UIDepthMan
    {
        public const int DepthGap = 200;
        public const int PanelDepthGap = 20;
        public const int MinSortingOrder = -32768;
        bool inited;
        int maxDepth;
        /// <summary>
        /// Maps window commands to a level, not to a final depth; GetDepth multiplies by DepthGap.
        /// </summary>
        Dictionary<CmdID, int> mDepths = new Dictionary<CmdID, int>(90);

        /// <summary>
        /// Skips the calculation until Config.cmds has entries, so the first GetDepth after the
        /// config loads is what builds the table.
        /// </summary>
        public void Init()
        {
            if (inited || Config.cmds.Count == 0) return;
            inited = true;
            CalcuateDepth();
        }

        /// <summary>
        /// Commands without a level give 0. Example: level 3 gives depth 600.
        /// </summary>
        public int GetDepth(CmdID id)
        {
            Init();

            int depth = mDepths != null && mDepths.ContainsKey(id) ? mDepths[id] : 0;
            return depth * UIDepthMan.DepthGap;
        }

        public int GetMaxDepth()
        {
            return maxDepth;
        }

        /// <summary>
        /// maxDepth is the total number of levels used, times DepthGap.
        /// </summary>
        public void CalcuateDepth()
        {
            mDepths.Clear();
            ConfCmd parent = Bean<UIMan>.Instance.GetConfCmd(CmdID.CmdRoot);
            maxDepth = SetChildrenDepth(parent, 0) * UIDepthMan.DepthGap;
            Bean<UIMan>.Instance.architectureMan.ResetWindowsDepth();
        }

        /// <summary>
        /// Returns the number of levels the subtree uses, counting from 1. Children are visited
        /// last first, so the last child gets the lowest level. Example: a Group of windows [A, B]
        /// starting at 0 gives B level 1 and A level 2, and returns 3. Parents of any other
        /// category contribute no levels and return 1.
        /// </summary>
        int SetChildrenDepth(ConfCmd parent, int startDepth)
        {
            int result = 1;
            if (parent.children != null)
            {
                for (int i = parent.children.Length - 1; i >= 0; i--)
                {
                    if (Bean<UIMan>.Instance.GetConfCmd(parent.children[i]) == null)
                    { continue; }

                    ConfCmd subCmd = Bean<UIMan>.Instance.GetConfCmd(parent.children[i]);
                    // In a Group, each window takes its own consecutive level, and a nested
                    // subtree is placed after the levels already used.
                    if (parent.category == ConfCmd.Category.Group)
                    {
                        if (subCmd.category == ConfCmd.Category.Window)
                        {
                            mDepths[parent.children[i]] = startDepth + result;
                            result++;
                        }
                        else
                        {
                            result += SetChildrenDepth(subCmd, startDepth + result);
                        }
                    }
                    else if (parent.category == ConfCmd.Category.Stack)
                    {
                        // In a Stack, every window shares startDepth, and the stack uses as many
                        // levels as its deepest child.
                        if (subCmd.category == ConfCmd.Category.Window)
                        {
                            mDepths[parent.children[i]] = startDepth;
                            result = Math.Max(result, 1);
                        }
                        else
                        {
                            result = Math.Max(result, SetChildrenDepth(subCmd, startDepth));
                        }
                    }

                }
            }
            return result;
        }
    }
}
