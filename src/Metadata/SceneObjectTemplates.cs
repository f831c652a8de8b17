/*
 * Template for a gadget: an ordered list of states, each with its own animation, audio,
 * interaction and passability settings. GetNextState steps between positions in that list.
 * FindStateIndex maps a stored stateID to its position, so callers convert ids to indices before
 * stepping. BoxColliderData gives the optional selection box.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using Unique; 

namespace Metadata
{
    [Serializable]
    public class GadgetTemplate : RenderableObjectTemplate
    {
        [Serializable]
        public class StateData
        {
            public int stateID = 0;
            [Optional]
            public string animationName;
            [Optional]
            public float switchTime;
            public bool interactive = false;
            [Optional]
            public string audioClip;
            [Optional]
            public float audioRadius = 0;
            public bool passable = true;
        }

        public List<StateData> states = new List<StateData>();

        public GadgetActionType actionType = GadgetActionType.None;
        public float interactRadius = 2.0f;
        public bool showMark = true;
        public float titleHeight = 1.0f;
        [Optional]
        public BoxColliderData selectCollider = null;
        public float showMarkDistance = 0;
        public bool HasState
        {
            get
            {
                return states != null && states.Count > 0;
            }
        }

        /// <summary>
        /// Needs a selection collider and at least one interactive state; with either missing it
        /// returns false.
        /// </summary>
        public bool IsInteractive()
        {
            if (selectCollider == null ||
                states == null)
                return false;
            for (int i = 0; i < states.Count; ++i)
                if (states[i].interactive)
                    return true;
            return false;
        }

        /// <summary>
        /// Works on list indices, not stateIDs. Linear gadgets clamp at the ends and other types
        /// wrap. With 3 states, going forward from index 2 gives 3, which becomes 2 if Linear and 0
        /// otherwise. Going backward from 0 gives 0 if Linear and 2 otherwise. With no states,
        /// wrapping below zero gives -1, and clamping above the end also gives -1.
        /// </summary>
        public int GetNextState(int current, bool forward)
        {
            int next = current + (forward ? 1 : -1);
            if (next < 0)
            {
                if (actionType == GadgetActionType.Linear)
                    next = 0;
                else
                    next = states.Count - 1;
            }
            else if (next >= states.Count)
            {
                if (actionType == GadgetActionType.Linear)
                    next = states.Count - 1;
                else
                    next = 0;
            }
            return next;
        }

        /// <summary>
        /// Returns the first index whose stateID matches, or -1 when nothing matches or there are
        /// no states.
        /// </summary>
        public int FindStateIndex(int stateId)
        {
            if (!HasState)
                return -1;
            for (int i = 0; i < states.Count; i++)
                if (states[i].stateID == stateId)
                    return i;
            return -1;
        }
    }
  
    [Serializable]
    public class BoxColliderData
    {
        public FFVector3 center;
        public FFVector3 size;
    }  
}
