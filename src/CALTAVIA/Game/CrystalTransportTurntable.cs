/*
 * Persists the turntable part of the crystal transport local save in PlayerPrefs. On init it
 * installs its load and save callbacks on the transport manager and only then asks the manager to
 * load, so the callbacks are in place before the first load runs. Data is stored as an index, a
 * count and one integer key per list element.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class CrystalTransportTurntable : Bean<CrystalTransportTurntable>
    {
        const string turntableIndex = "CrystalTransportTurntableIndex";
        const string turntableList = "CrystalTransportTurntableList";
        const string turntableCount = "CrystalTransportTurntableCount";

        public override void OnInit()
        {
            Bean<CrystalTransportMan>.Instance.OnLoadTurntable = new FFAction<CrystalTransportMan.LocalSaveData>(OnLoadTurntable);
            Bean<CrystalTransportMan>.Instance.OnSaveTurntable = new FFAction<CrystalTransportMan.LocalSaveData>(OnSaveTurntable);
            Bean<CrystalTransportMan>.Instance.LoadTurntable();
        }

        private void OnLoadTurntable(CrystalTransportMan.LocalSaveData savaData)
        {
            savaData.turntable.Clear();

            // Stays -1 when nothing is saved. When both keys exist it becomes the saved
            // index.
            savaData.turntableIndex = -1;

            if(PlayerPrefs.HasKey(turntableIndex) && PlayerPrefs.HasKey(turntableCount))
            {
                savaData.turntableIndex = PlayerPrefs.GetInt(turntableIndex);

                int turntableessCount = PlayerPrefs.GetInt(turntableCount);

                // Elements are read by the list prefix plus position; for example, a count of 3
                // reads CrystalTransportTurntableList0 to CrystalTransportTurntableList2.
                for (int i = 0; i < turntableessCount; ++i)
                {
                    savaData.turntable.Add(PlayerPrefs.GetInt(turntableList + i));
                }
            }
        }

        private void OnSaveTurntable(CrystalTransportMan.LocalSaveData savaData)
        {
            PlayerPrefs.SetInt(turntableIndex, savaData.turntableIndex);

            // The saved count bounds what the next load reads, so keys left over from an earlier,
            // longer list are ignored rather than removed.
            PlayerPrefs.SetInt(turntableCount, savaData.turntable.Count);

            int count = savaData.turntable.Count;

            for (int i = 0; i < count; ++i)
            {
                PlayerPrefs.SetInt(turntableList + i, savaData.turntable[i]);
            }
        }
    }
}
