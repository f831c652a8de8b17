/*
 * Runs a flip-a-card reward screen. On show it creates one card from the preloaded prefab under
 * each position. When the player flips a card while idle, that card gets the Cmd's bonus and the
 * others get bonuses from DungeonTool.GetFlopBonus. Late update ticks the cards and steps through
 * Birth, NotOpenIdle, Opening, OpenedEffect, OpeningOther and OpenedIdle, each timed by animTimer
 * with durations from the fight UI config. After all cards are turned, labels show each card's
 * reward. Before that, a background tap skips the current wait; afterwards it destroys the cards,
 * calls OnClose once and finishes the window.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using System;
    using System.Collections.Generic;
    using Unique;
    using UnityEngine;

    public class GUIFightFlopCard : GUIWindow
    {
        /// <summary>
        /// These durations are read from config when the window object is created, not on each
        /// show.
        /// </summary>
        private float EnterEscape = Config.fight.ui.flopCardEnterEscape;
        private float OpenSelectEscape = Config.fight.ui.flopCardOpenSelectEscape;
        private float OpenedSelectEffectEscape = Config.fight.ui.flopCardOpenEffectEscape;
        private float OpenOtherEscape = Config.fight.ui.flopCardOpenOtherEscape;
        /// <summary>
        /// One timer reused for each timed state; Redefine sets the duration of the state just
        /// entered.
        /// </summary>
        private Counter animTimer = new Counter(0f);
        private AnimatorState animState = AnimatorState.Ani_Birth;
        /// <summary>
        /// ID of the flipped card; each card's ID is the index of the position it was created
        /// under.
        /// </summary>
        private int selectedId = 0;
        private List<GUIFlopCard> flopCards = new List<GUIFlopCard>();
        public string cardGFXPath;
        public float selectedScale;
        public Collider backgroundCollider;
        public UILabel[] rewardLabels;
        public UILabel promptLabel;
        public GameObject[] goCardPosition;
        private bool flopped;
        private Cmd cmd;

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // The card prefab and its dependencies are loaded before show, so OnShow can take the
            // prefab from the loaded assets right away.
            if (this.cardGFXPath != null)
            {
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(this.cardGFXPath));
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.backgroundCollider.OnClick(new Action(this.OnClickBackground));
        }

        protected override void OnShow()
        {
            base.OnShow();
            this.flopCards.Clear();
            GameObject loadedMainAsset = Singleton<ResourceManAsync>.Instance.GetLoadedMainAsset(this.cardGFXPath) as GameObject;
            GUIFlopCard card;
            if (loadedMainAsset != null)
            {
                int i = 0;
                while (i < this.goCardPosition.Length)
                {
                    // One card per position, parented with its local transform kept. An instance
                    // without a GUIFlopCard component is not added to flopCards.
                    GameObject target = UnityEngine.Object.Instantiate<GameObject>(loadedMainAsset);
                    target.transform.SetParent(this.goCardPosition[i].transform, false);
                    card = target.GetComponent<GUIFlopCard>();
                    if (card != null)
                    {
                        // The position index becomes the card's ID, and OnFlopping is the callback
                        // the card uses when flipped.
                        card.Init(i, new Action<GUIFlopCard>(this.OnFlopping));
                        this.flopCards.Add(card);
                    }
                    i++;
                }
            }
            this.cmd = base.GetCmd<Cmd>();
            this.flopped = false;
            this.promptLabel.SetActiveEx(false);
            if (this.rewardLabels != null)
            {
                for (int i = 0; i < this.rewardLabels.Length; i++)
                {
                    this.rewardLabels[i].SetActiveEx(false);
                }
            }
            // Each show restarts at Birth with the enter duration.
            this.animState = AnimatorState.Ani_Birth;
            this.animTimer.Redefine(this.EnterEscape);
        }

        protected override void _OnLateUpdate()
        {
            base._OnLateUpdate();
            // Cards are ticked every frame in every state.
            this.TickCard(Time.deltaTime);
            // Each timed state advances its timer until exceeded and then moves on. NotOpenIdle
            // and OpenedIdle have no timer and wait for input. A background click calls Exceed, so
            // the current timed state ends on the next frame.
            if (this.animState == AnimatorState.Ani_Birth)
            {
                if (this.animTimer.IsNotExceed())
                {
                    this.animTimer.Increase(Time.deltaTime);
                }
                if (this.animTimer.IsExceed())
                {
                    // After the entry time the cards accept a flip.
                    this.animState = AnimatorState.Ani_NotOpenIdle;
                }
            }
            else if (this.animState == AnimatorState.Ani_Opening)
            {
                if (this.animTimer.IsNotExceed())
                {
                    this.animTimer.Increase(Time.deltaTime);
                }
                if (this.animTimer.IsExceed())
                {
                    this.AnimatorOpened();
                }
            }
            else if (this.animState == AnimatorState.Ani_OpenedEffect)
            {
                if (this.animTimer.IsNotExceed())
                {
                    this.animTimer.Increase(Time.deltaTime);
                }
                if (this.animTimer.IsExceed())
                {
                    this.AnimatorOpenOther();
                }
            }
            else if (this.animState == AnimatorState.Ani_OpeningOther)
            {
                if (this.animTimer.IsNotExceed())
                {
                    this.animTimer.Increase(Time.deltaTime);
                }
                if (this.animTimer.IsExceed())
                {
                    // flopped is set only here, after the other cards are open; this is what lets
                    // a background click close the window.
                    this.flopped = true;
                    this.AnimatorOpenedIdle();
                }
            }
        }

        private void TickCard(float deltaTime)
        {
            int i = 0;
            while (i < this.flopCards.Count)
            {
                this.flopCards[i].Tick(deltaTime);
                i++;
            }
        }

        private void AnimatorOpened()
        {
            // The chosen card has opened; its opened-effect time runs before the rest are
            // revealed.
            this.animState = AnimatorState.Ani_OpenedEffect;
            this.animTimer.Redefine(this.OpenedSelectEffectEscape);
        }

        private void AnimatorOpenOther()
        {
            for (int i = 0; i < this.flopCards.Count; i++)
            {
                if (this.flopCards[i].ID != this.selectedId)
                {
                    // Every card except the chosen one is flipped now.
                    this.flopCards[i].Flop(false, false, 1f);
                }
            }
            this.animTimer.Redefine(this.OpenOtherEscape);
            this.animState = AnimatorState.Ani_OpeningOther;
        }

        private void AnimatorOpenedIdle()
        {
            if (this.cmd != null)
            {
                int i;
                this.promptLabel.SetActiveEx(true);
                if (this.rewardLabels != null)
                {
                    // Labels are paired with cards by index, and the loop stops at whichever list
                    // is shorter.
                    for (i = 0; i < this.rewardLabels.Length; i++)
                    {
                        if (this.flopCards.Count <= i)
                        {
                            break;
                        }
                        ConfBonus bonus = this.flopCards[i].Bonus;
                        this.rewardLabels[i].SetActiveEx(true);
                        string skillName = "";
                        int quality = 1;
                        // Item bonuses take their name and quality from item config, and any other
                        // type is looked up as a currency. If no config is found, the name stays
                        // empty and the quality stays 1.
                        if (bonus.bonus_type == EGoodsType.GOODS_ITEM)
                        {
                            ConfItem item = Config.Get<ConfItem>(bonus.bonus_id, true);
                            if (item != null)
                            {
                                skillName = Locale.L(item.name);
                                quality = item.quality;
                            }
                        }
                        else
                        {
                            ConfCurrency conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(bonus.bonus_type, true);
                            if (conf != null)
                            {
                                skillName = conf.Name;
                                quality = conf.quality;
                            }
                        }
                        // The chosen card's label uses the localized description with a quality
                        // colour string. The other labels show "name*count" in the quality colour.
                        if (i == this.selectedId)
                        {
                            this.rewardLabels[i].SetTextEx(Locale.L("ui.treasure.grab.flop.desc", new object[] { CommonTools.GetCommonQualityColorString(quality), skillName, bonus.bonus_count }));
                            continue;
                        }
                        this.rewardLabels[i].SetTextEx($"{skillName}*{bonus.bonus_count}");
                        this.rewardLabels[i].SetColorEx(CommonTools.GetCommonQualityColor(quality));
                    }
                }
                // Reaching OpenedIdle requires a Cmd; without one the state is left as it was.
                this.animState = AnimatorState.Ani_OpenedIdle;
            }
        }

        private void AnimatorOpenEnd()
        {
            int i = 0;
            while (i < this.flopCards.Count)
            {
                // Each card is destroyed, passing the same callback it was given at Init.
                this.flopCards[i].Destroy(new Action<GUIFlopCard>(this.OnFlopping));
                i++;
            }
        }

        private void OnClickBackground()
        {
            // Before all cards are open, a click only cuts the current timed wait short; after
            // that, it closes the window.
            if (this.flopped)
            {
                this.AnimatorOpenEnd();
                if ((this.cmd != null) && (this.cmd.OnClose != null))
                {
                    // OnClose is cleared after it is called, so it runs only once.
                    this.cmd.OnClose();
                    this.cmd.OnClose = null;
                }
                base.Finish(null, true);
            }
            else
            {
                this.animTimer.Exceed();
            }
        }

        private void OnFlopping(GUIFlopCard flopCard)
        {
            // A flip is accepted only once, only in NotOpenIdle, and only when there is a Cmd.
            if (!this.flopped && (this.animState == AnimatorState.Ani_NotOpenIdle))
            {
                if (this.cmd == null)
                {
                    return;
                }
                this.selectedId = flopCard.ID;
                for (int i = 0; i < this.flopCards.Count; i++)
                {
                    // The chosen card always shows the Cmd's bonus whichever position it is in;
                    // every other card gets its own GetFlopBonus result.
                    if (i == this.selectedId)
                    {
                        flopCard.SetIcon(this.cmd.Bonus);
                    }
                    else
                    {
                        this.flopCards[i].SetIcon(DungeonTool.GetFlopBonus());
                    }
                }
                // The chosen card flips at selectedScale, and Opening then waits OpenSelectEscape.
                flopCard.Flop(true, true, this.selectedScale);
                this.animTimer.Redefine(this.OpenSelectEscape);
                this.animState = AnimatorState.Ani_Opening;
            }
        }

        public class Cmd : CmdBase
        {
            /// <summary>
            /// Invoked at most once, when the background is clicked after the flip has finished.
            /// </summary>
            public System.Action OnClose;

            public Cmd(ConfBonus bonus, System.Action action) : base(CmdID.CmdFightFlopCard)
            {
                this.Bonus = bonus;
                this.OnClose = action;
            }

            public ConfBonus Bonus { get; set; }
        }

        private enum AnimatorState
        {
            Ani_Birth,
            Ani_NotOpenIdle,
            Ani_Opening,
            Ani_OpenedEffect,
            Ani_OpeningOther,
            Ani_OpenedIdle
        }
    }
}
