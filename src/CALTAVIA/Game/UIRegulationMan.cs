/*
 * Opens rule-description panels by building a regulation command and passing it to the UI
 * manager's navigation with no parent command. There are three kinds of panel: a plain panel
 * driven by a title key and a detail key prefix, a plain panel tied to another command id, and a
 * special panel chosen by a regulation type with a fixed title key.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public static class UIRegulationMan
    {
        /// <summary>
        /// Both arguments are locale keys and are passed through unchanged.
        /// </summary>
        public static void ShowNormalRegulation(string _titleLocale, string _detailLocalePrefix)
        {
            var cmd = Bean<UIMan>.Instance;
            var showNormal = new CmdRegulationNormal();
            showNormal.titleLocale = _titleLocale;
            showNormal.detailLocalePrefix = _detailLocalePrefix;
            cmd.NavigateShow(showNormal, null);
        }

        /// <summary>
        /// Leaves both locale fields unset; only the flag and the related command id are filled in.
        /// </summary>
        public static void ShowCmdRegulation(CmdID cmdId)
        {
            var cmd = Bean<UIMan>.Instance;
            var showNormal = new CmdRegulationNormal();
            showNormal.useCmdRegulation = true;
            showNormal.relatedCmdId = cmdId;
            cmd.NavigateShow(showNormal, null);
        }
        /// <summary>
        /// Each special variant below differs only in the regulation type and the title key it
        /// sets, and several of them share the arena title key.
        /// </summary>
        public static void ShowArenaRegulation()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_ARENA;
            showSpecial.titleLocale = "ui.regulation.title.arena";
            cmd.NavigateShow(showSpecial, null);
        }

        public static void ShowCrystalTransportRegulation()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_CRYSTAL_TRANSPORT;
            showSpecial.titleLocale = "ui.regulation.title.crystal.transport";
            cmd.NavigateShow(showSpecial, null);
        }

        public static void ShowTowerRegulation()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_TOWER;
            showSpecial.titleLocale = "ui.regulation.title.arena";
            cmd.NavigateShow(showSpecial, null);
        }

        public static void ShowFactionWarRegulatin()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_FACTION_WAR;
            showSpecial.titleLocale = "ui.regulation.title.factionwar";
            cmd.NavigateShow(showSpecial, null);
        }

        /// <summary>
        /// The tournament and tournament-season variants differ only in their regulation type.
        /// </summary>
        public static void ShowTournamentRegulation()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_TOURNAMENT;
            showSpecial.titleLocale = "ui.regulation.title.arena";
            cmd.NavigateShow(showSpecial, null);
        }

        public static void ShowTournamentSeasonRegulation()
        {
            var cmd = Bean<UIMan>.Instance;
            var showSpecial = new CmdRegulationSpecial();
            showSpecial.regulationType = RegulationType.REGULATION_TYPE_TOURNAMENT_SEASON;
            showSpecial.titleLocale = "ui.regulation.title.arena";
            cmd.NavigateShow(showSpecial, null);
        }
    }
}
