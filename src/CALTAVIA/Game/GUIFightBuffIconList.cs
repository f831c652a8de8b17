/*
 * Fills a fixed set of icon slots from a character's buff processor, one slot per non-empty buff
 * group in dictionary enumeration order. Slots after the last one filled are hidden each tick.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

using CharacterType = CALTAVIA.CharacterType;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUIFightBuffIconList : MonoBehaviour
    {
        public List<GUIFightBuffIcon> buffs;

        private Character _character;

        public void Init(Character cha)
        {
            _character = cha;
            for (int i = 0; i < buffs.Count; ++i)
            {
                buffs[i].Hide();
            }
        }
        
        public void Tick(float deltaTime)
        {
            // When unbound or inactive, the slots keep what they showed last.
            if ((_character == null) || !_character.IsActive())
                return;

            var dict = _character.GetBuffProcessor().Buffs;
            var etor = dict.GetEnumerator();

            int curIndex = 0;

            while (etor.MoveNext())
            {
                List<Buff> buffList = etor.Current.Value;
                if (buffList.Count <= 0)
                    continue;

                // The slot index moves on only when Show succeeds, so a rejected group leaves its
                // slot for the next group.
                if (buffs[curIndex].Show(buffList))
                {
                    ++curIndex;
                    // Groups beyond the number of slots are not shown.
                    if (curIndex >= buffs.Count)
                    {
                        break;
                    }
                }
            }

            for (int i = curIndex; i < buffs.Count; ++i)
            {
                buffs[i].Hide();
            }
        }

        public void Destroy()
        {
            _character = null;
        }
    }
}
