/*
 * Records which tutorials and animations have been played, as two int lists, and turns them into
 * and out of an Octets stream. The stream holds two sections in a fixed order, tutorials then
 * animations, each written as a count followed by that many ints, so reading and writing must keep
 * that order. Add and Remove methods set the Changed flag only when the list really changes;
 * Clear, ClearTutorials and Set leave the flag untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL.Common;

namespace CALTAVIA
{
    public class DataTutorialHistory
    {
        private bool changed;
        public bool Changed
        {
            get { return changed; }
            set { changed = value; }
        }

        public List<int> playedTutorials = new List<int>();

        public List<int> playedAnimations = new List<int>();

        public DataTutorialHistory()
        {

        }

        public DataTutorialHistory(LANRAREL.Common.Octets data)
        {
            playedTutorials.Clear();
            playedAnimations.Clear();
            if (data != null)
            {
                // Reads both sections in the same order ToOctets writes them; if data is null,
                // both lists stay empty.
                OctetsStream o = new OctetsStream(data);
                ReadSection(o, playedTutorials);
                ReadSection(o, playedAnimations);
            }            
            string tempString = " ";
            foreach (var item in playedTutorials)
            {
                tempString += item;
                tempString += " ";
            }
            LogMan.Log("TutorialSet_Re or NetDataUttl: " + tempString);
        }

        public LANRAREL.Common.Octets ToOctets()
        {
            string tempString = " ";
            foreach (var item in playedTutorials)
            {
                tempString += item;
                tempString += " ";
            }
            LogMan.Log("TutorialSet or DebugCommand: " + tempString);
            OctetsStream output = new OctetsStream();
            WriteSection(output, playedTutorials);
            WriteSection(output, playedAnimations);
            return output;
        }

        /// <summary>数据统一用 int 表示，方便以后的升级和处理</summary>
        private void ReadSection(OctetsStream o, List<int> list)
        {
            // A section is read only when its count is between 1 and 999. Values of 0 or below are
            // dropped but still counted: for count 2 followed by 5 and 0, only 5 is added. Reading
            // stops early at the end of the stream.
            if (!o.eos())
            {
                int count = o.unmarshal_int();
                if (count > 0 && count < 1000)
                {
                    while (!o.eos() && count > 0)
                    {
                        int v = o.unmarshal_int();
                        if (v > 0) list.Add(v);

                        count--;
                    }
                }
            }
        }

        private void WriteSection(OctetsStream o, List<int> list)
        {
            // Writes every value as it is, with no filtering, so values of 0 or below are only
            // dropped when the data is read back.
            o.marshal(list.Count);
            for (int i = 0; i < list.Count; ++i)
            {
                o.marshal(list[i]);
            }
        }

        public bool Different(DataTutorialHistory other)
        {
            return Different(playedTutorials, other.playedTutorials) || Different(playedAnimations, other.playedAnimations);
        }

        /// <summary>
        /// The comparison depends on order, so [1,2] and [2,1] count as different. An empty list is
        /// treated as equal to a null or empty other list.
        /// </summary>
        private bool Different(List<int> one, List<int> other)
        {
            if (one.Count == 0 && (other == null || other.Count == 0)) return false;
            if (one.Count != other.Count) return true;
            for (int i = 0; i < one.Count; ++i)
            {
                if (one[i] != other[i]) return true;
            }
            return false;
        }
        

        public void Clear()
        {
            playedTutorials.Clear();
            playedAnimations.Clear();
        }

        public bool ContainsTutorial(int id)
        {
            return playedTutorials.Contains(id);
        }

        public void AddTutorial(int id)
        {
            if (!ContainsTutorial(id))
            {
                playedTutorials.Add(id);
                changed = true;
            }
        }

        public void RemoveTutorial(int id)
        {
            if (ContainsTutorial(id))
            {
                playedTutorials.Remove(id);
                changed = true;
            }
        }

        /// <summary>
        /// Replaces the list with every tutorial id in the ConfTutorial config and marks the
        /// history as changed.
        /// </summary>
        public void AddAllTutorials()
        {
            playedTutorials.Clear();
            foreach (var item in Config.ReadFullDict<ConfTutorial>().Values)
            {
                playedTutorials.Add(item.id);
            }
            changed = true;
        }

        /// <summary>
        /// Unlike AddAllTutorials and RemoveTutorial, this does not set the Changed flag.
        /// </summary>
        public void ClearTutorials()
        {
            playedTutorials.Clear();
        }

        public bool ContainsAnimation(int id)
        {
            return playedAnimations.Contains(id);
        }

        public void AddAnimation(int id)
        {
            if (!ContainsAnimation(id))
            {
                playedAnimations.Add(id);
                changed = true;
            }
        }

        public void RemoveAnimation(int id)
        {
            if(ContainsAnimation(id))
            {
                playedAnimations.Remove(id);
                changed = true;
            }
        }

        /// <summary>
        /// Copies the other object's lists, so later edits to either object do not affect the
        /// other; the Changed flag is not copied.
        /// </summary>
        public void Set(DataTutorialHistory other) 
        {
            playedAnimations = new List<int>(other.playedAnimations);
            playedTutorials = new List<int>(other.playedTutorials);
        }

        public DataTutorialHistory Clone()
        {
            DataTutorialHistory history = new DataTutorialHistory();
            history.Set(this);
            return history;
        }
    }
}
