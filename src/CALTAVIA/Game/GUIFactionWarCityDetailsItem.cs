/*
 * A detail entry for one city in the faction war map. Init binds the city id and the resource
 * point indices of its forts, sets up the click handler, name and icon, and fills the buff slots.
 * Refresh takes the currently occupied resource points and uses IsOccupied to decide whether one
 * faction holds every fort of the city. It then shows that faction's flag, may pop a message, and
 * toggles an effect. IsOccupied stores the factionId field, which Refresh and the click handler
 * read afterwards.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionWarCityDetailsItem : GUIView
    {
        int cityId { get; set; }

        public List<int/*resrc pt index*/> fortIndices { get; set; }

        public GUIFactionWarFlags flags;
        public UILabel cityName;
        EnhancedFactionId factionId = default(EnhancedFactionId);
        public Collider cityBnt;
        public GUIFactionWarCityBuff[] buffs;
        public UISprite cityIcon;
        public GameObject showFX;

        public void Init(int cityId, List<int> fortIndices)
        {
            this.cityId = cityId;
            this.fortIndices = fortIndices;
            cityBnt.ResetOnClick();
            cityBnt.OnClick(OnCityBntClick);
            var cityCfg = Config.Get<ConfFactionWarCity>(cityId);
            cityName.SetLocalTextEx(cityCfg.cityName);
            cityIcon.SetSpriteEx(cityCfg.iconPath);
            // All slots are hidden first. Then each positive entry of amounts fills the next free
            // slot, and the entry's index is used as the buff type. For example, amounts {0,3,2}
            // gives slot 0 type 1 ×3 and slot 1 type 2 ×2, and buffs must have at least as many
            // slots as there are positive entries.
            foreach (var b in buffs)
              b.SetActiveEx(false);
            {
                var iLast = 0;
                for (int i = 0; i < cityCfg.amounts.Length; ++i)
                {
                    if(cityCfg.amounts[i]>0)
                        buffs[iLast++].SetData((FactionWarCityBuffType)i, cityCfg.amounts[i]);
                }
            }
        }

        public void Refresh(TempList<DataFactionWarOccupiedResrcPtBrief> resrcPts)
        {
            SetActiveEx(true);
            if (IsOccupied(resrcPts))
            {
                var factionIndex = Bean<FactionWarMan>.Instance.GetFlagIndex(factionId);
                SetFlag(factionIndex);

                // The warning plays only when these all hold: no conquer-while-full attempt is
                // pending, this city belongs to the player's own faction, and the resource point
                // being attacked is one of this city's forts.
                var notConquerableButFull = !Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull
                && factionId == Bean<FactionWarMan>.Instance.FactionId
                && Bean<FactionWarMan>.Instance.AttackingResrcPtPosition != null
                && fortIndices.Exists(x=>x == Bean<FactionWarMan>.Instance.AttackingResrcPtPosition.resrcPtIndex);
                if (notConquerableButFull)
                {
                    flags.PlayAnim();
                    var cityName = Locale.L(Config.Get<ConfFactionWarCity>(cityId).cityName);
                    Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.faction.war.city.occupied", cityName));
                }
            }
            else
            {
                // IsOccupied may have stored a faction even when the forts disagree, so the id is
                // cleared here. That way an unheld city opens its popup with no occupier.
                factionId = default(EnhancedFactionId);
                SetFlag(-1);
            }
            // The effect is on whenever the faction stored for this city equals the player's
            // faction.
            PlayFX(factionId == Bean<FactionWarMan>.Instance.FactionId);
        }

        void SetFlag(int flagIndex)
        {
            flags.SetFlagIndex(flagIndex);
        }

        void OnCityBntClick()
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIFactionWarCity.Cmd(cityId, factionId));
        }

        /// <summary>
        /// A fort missing from resrcPts is skipped. The first fort that has both a faction and a
        /// role sets the candidate faction. After that, any fort with a different faction or no
        /// role marks the city as split. For example, forts {4,7} both held by faction A give true;
        /// if 7 is held by B, or has no role, the result is false. If no fort is held at all, the
        /// candidate stays default and the result is false.
        /// </summary>
        bool IsOccupied(TempList<DataFactionWarOccupiedResrcPtBrief> resrcPts)
        {
            var curFactionId = default(EnhancedFactionId);
            bool factionIdConsistent = true;
            for (int i = 0; i < fortIndices.Count; ++i)
            {
                var theResrcPt = resrcPts.Find(x => x.resrcPtIndex == fortIndices[i]);
                if (theResrcPt != null)
                {
                    if (curFactionId == default(EnhancedFactionId) && theResrcPt.occupyFactionId != default(EnhancedFactionId)&&theResrcPt.occupyRoleId!= default(PlayerId))
                    {
                        curFactionId = theResrcPt.occupyFactionId;
                    }
                    else if (curFactionId != theResrcPt.occupyFactionId || theResrcPt.occupyRoleId == default(PlayerId))
                    {
                        factionIdConsistent = false;
                    }
                }
            }
            // The candidate is stored even when the result is false, and Refresh resets it in that
            // case.
            factionId = curFactionId;
            return factionIdConsistent && curFactionId != default(EnhancedFactionId);
        }

        void PlayFX(bool shouldPlayFX)
        {
            showFX.SetActive(shouldPlayFX);
        }
    }
}
