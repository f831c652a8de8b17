/*
 * A popup window for one faction war city, driven by a Cmd that carries the city config and the
 * occupying faction. OnInit sets the fixed labels once and makes the confirm button close the
 * window. OnShow reads the Command on every show and fills in the city name, the occupier's flag
 * and text, and the expected hourly revenue.
 */
using CALTAVIA.Net;
using CALTAVIA.Unity;
using UnityEngine;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIFactionWarCity : GUIWindow
    {
        public UISprite[] flags;
        public UILabel cityName;
        public UILabel occupiedDesc;
        public UILabel cityDesc;
        public UILabel buffDesc;
        public UILabel revenueDesc;
        public UILabel expectedRevenueDesc;
        public UILabel confirmBtnDesc;
        public Collider confirmBtn;

        const string cityDescStr = "ui.faction.war.city.desc";
        const string occupiedDescStr = "ui.faction.war.city.occupied.desc";
        const string buffDescStr = "ui.faction.war.city.buff.desc";
        const string revenueStr = "ui.faction.war.city.buff.revenue.desc";
        const string confirmBtnDescStr = "ui.faction.war.city.btn.confirm";
        const string nobodyOccupied = "ui.faction.war.city.nobody.occupied";
        const string expectedRevenueDescStr = "ui.faction.war.city.expected.revenue";

        /// <summary>
        /// Each show reads its data from this command, so it must be set before the window is
        /// shown.
        /// </summary>
        public Cmd Command { get { return GetCmd<Cmd>(); } }

        protected override void OnInit()
        {
            cityDesc.SetLocalTextEx(cityDescStr);
            buffDesc.SetLocalTextEx(buffDescStr);
            revenueDesc.SetLocalTextEx(revenueStr);
            confirmBtnDesc.SetLocalTextEx(confirmBtnDescStr);
            confirmBtn.OnClick(() => Finish());
        }

        protected override void OnShow()
        {
            cityName.SetLocalTextEx(Command.confCity.cityName);
            var factionName = Bean<FactionWarMan>.Instance.GetFactionName(Command.factionId);
            var flagIndex = Bean<FactionWarMan>.Instance.GetFlagIndex(Command.factionId);
            for (int i = 0; i < flags.Length; ++i)
            {
                // Only the flag at flagIndex is turned on. An index outside the array, such as -1,
                // hides every flag.
                flags[i].SetActiveEx(i == flagIndex);
            }

            // A null faction name means the city has no occupier, and the text switches to the
            // "nobody occupied" string.
            if (factionName != null)
                occupiedDesc.SetTextEx(Locale.L(occupiedDescStr, factionName));
            else
                occupiedDesc.SetTextEx(Locale.L(nobodyOccupied));

            var produceInterval = Config.factionwarconst.cityProduceInterval.ToTimeSpan();
            // Points per hour is the number of production ticks in an hour times the points per
            // tick. For example, a 600-second interval gives 3600/600 = 6 ticks, and at 5 points
            // per tick that makes 30.
            var expectedPPH = 3600 / (float)produceInterval.TotalSeconds * Command.confCity.ponitsPerUnitTime;

            expectedRevenueDesc.SetTextEx(Locale.L(expectedRevenueDescStr, expectedPPH));
        }

        public class Cmd : CmdBase
        {
            public ConfFactionWarCity confCity;
            public EnhancedFactionId factionId;
            /// <summary>
            /// The city config is looked up once, here, by id. The window then uses that object for
            /// every later show of this command.
            /// </summary>
            public Cmd(int cityId, EnhancedFactionId factionId) : base(CmdID.CmdFactionWarCity)
            {
                confCity = Config.Get<ConfFactionWarCity>(cityId);
                this.factionId = factionId;
            }
        }
    }
}
