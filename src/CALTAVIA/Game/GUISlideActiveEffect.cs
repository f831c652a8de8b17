/*
 * Each frame, switches on a share of the listed objects that matches the slider's value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUISlideActiveEffect : MonoBehaviour
    {
        public List<GameObject> gos = new List<GameObject>();
        public UISlider sld;
        void Update()
        {
            if (sld != null && gos.Count > 0)
            {
                float step = 1f / gos.Count;
                for (int i = 0; i < gos.Count; i++)
                {
                    if (gos[i] == null)
                    {
                        // A null entry ends this frame's pass, and the objects after it keep their
                        // state.
                        return;
                    }
                    // Object i needs the value to reach (i+1)/count: with four objects, a value of
                    // 0.6 turns on the first two and a value of 1 turns on all four.
                    float value = step * (i + 1);
                    bool isActive = sld.value >= value;
                    if (gos[i].activeSelf != isActive)
                    {
                        gos[i].SetActive(isActive);
                    }
                }
            }
        }
    }
}
