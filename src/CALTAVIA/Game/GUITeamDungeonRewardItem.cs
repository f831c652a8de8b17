/*
 * Drives one slot of a team dungeon reward flop: a card the player clicks to request opening,
 * which later turns over to show the bonus and who opened it. Init builds the card from an already
 * loaded asset and wires its click to ClickOpen, which sends a flop request carrying the slot
 * index through a background task. Open, given the bonus and the player, flips and removes the
 * card, shows that player's hero icon and marks the slot open. Tick then shows the reward tip once
 * the 1.3 open timer completes.
 */
namespace CALTAVIA.Game
{
    using System;
    using UnityEngine;
    using Fight;
    using Client;
    using Object = UnityEngine.Object;
    using Unity;

    public class GUITeamDungeonRewardItem : MonoBehaviour
    {
    	public float gfxBoxScale;
    	public string gfxBox;
    	public GameObject goRewardBox;
    	public UIUnifiedIcon iconHero;
    	public GameObject goRewardTip;
    	public GameObject goExpression;
    	public UIEmoticonLabel lbExpression;

        /// <summary>
        /// Set only by Open; ClickOpen reads it together with CanOpen to ignore clicks on a slot
        /// already opened.
        /// </summary>
        public bool IsOpen = false;
        public bool CanOpen = true;

        public PlayerId Flopper;
        int _index;
        Unique.Counter _openTimer = new Unique.Counter(1.3f);

        GUIFlopCard _flopCard;

        public void Init(int index)
        {
            CanOpen = true;
            _index = index;
            // If the card asset is not loaded yet, no card is built and _flopCard stays null, so
            // Tick and Open skip it.
            var oe = Singleton<ResourceManAsync>.Instance.GetLoadedMainAsset(gfxBox) as GameObject;
            if (oe != null)
            {
                var goFlopCard = GameObject.Instantiate(oe);
                // Passing false keeps the card's local transform values under the box instead of
                // keeping its world position.
                goFlopCard.transform.SetParent(goRewardBox.transform, false);
                _flopCard = goFlopCard.GetComponent<GUIFlopCard>();
                if (_flopCard != null)
                {
                    _flopCard.Init(0,ClickOpen);
                }
            }

            lbExpression.overflowMethod = UILabel.Overflow.ResizeFreely;
            lbExpression.InitSymbolList(Bean<EmoticonSymbolMan>.Instance.AnimTeamRewardEmoticonSymbolList);
            goRewardBox.SetActiveEx(true);
            goRewardTip.SetActiveEx(false);
            goExpression.SetActiveEx(false);

        }

        public void ClickOpen(GUIFlopCard flopCard = null)
        {
        	if (IsOpen || !CanOpen)
        		return;
            BackgroundSingletonTask<BGTaskTeamDungeonFlop>.Instance.SendFlop(_index);
        }

        public void ShowFace(string msg)
        {
            lbExpression.SetTextEx(msg);
            goExpression.SetActiveEx(true);
        }

        public void Tick(float deltaTime)
        {
            if (IsOpen)
            {
                if (_openTimer.IsNotExceed())
                {
                    if (_openTimer.Increase(deltaTime))
                    {
                        goRewardTip.SetActiveEx(true);
                    }
                }
            }

            if(_flopCard != null)
            {
                _flopCard.Tick(deltaTime);
            }
        }

        public void Open(ConfBonus bonus, Client.Character.Player player)
        {
        	if (_flopCard != null)
        	{
        		_flopCard.SetIcon(bonus);
        		_flopCard.Flop(true, false, 1.0f);
        		_flopCard.Destroy(ClickOpen);
        	}
            var isShow = false;
            // Prefers the player's main hero for the icon and its name; with none, the hero in
            // slot 0 is shown, and with that slot empty too the icon is left as it was. player
            // must not be null.
            for (var i = 0; i < Client.Character.Player.HeroNum; ++i)
            {
                var hero = player.GetHero(i);
                if (hero != null && hero.IsMainHero)
                {
                    iconHero.Show(player.info).SetName(hero.Data.Name , UIUnifiedIcon.Kth._1);
                    isShow = true;
                    break;
                }
            }

           if (!isShow)
            {
                var hero = player.GetHero(0);
                if (hero != null)
                    iconHero.ShowEx(hero.Data);
            }

            _openTimer.Reset();

            Flopper = player.PlayerID;

            IsOpen = true;
        }
    }
}
