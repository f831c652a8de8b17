/*
 * Shows one troop's equipment or gem grading badge, with the kind chosen by the gradeEquipments
 * flag in Setup. Setup asks WearablesGradingMan for a score, turns it into a grade, and from the
 * grade gets a sprite and an effect name. Null data or a score of zero or less hides the badge
 * root. The effect is loaded asynchronously through a pooled EffectWait, and a loaded result is
 * used only if its name still equals currentEffect. Clicking the badge on a local troop navigates
 * to the matching equipment or gem grading popup with the same troop data and index.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroTroopWearablesGrading : GUIView
    {
        /// <summary>
        /// Root object of the whole badge, toggled by Setup and Clear.
        /// </summary>
        [SerializeField] private GameObject go;
        [SerializeField] private Collider button;
        [SerializeField] private UILabel labelModule;
        [SerializeField] private UILabel labelScore;
        [SerializeField] private UISprite spriteGrade;
        [SerializeField] private GameObject goEffectRoot;

        public UILabel LabelScore { get { return labelScore; } }

        private int troopIndex;
        private bool isRemote;
        private bool gradeEquipments;
        private string currentEffect;
        private GameObject goEffect;
        private TroopDataProvider troopData;
        private WearablesGradingMan gradingMan;

        void Start()
        {
            UIEventUtils.OnClick(button, OnClickButton);
        }

        public void Setup(TroopDataProvider troopData, int troopIndex, bool gradeEquipments)
        {
            // Fetched before the null check so GradeEquipments and GradeGems always have the
            // manager when called.
            gradingMan = Bean<WearablesGradingMan>.Instance;

            if (troopData == null)
            {
                Clear();
                return;
            }

            // A RemotePlayerTroopDataProvider marks another player's troop, for which
            // OnClickButton does nothing.
            isRemote = (troopData is RemotePlayerTroopDataProvider);
            this.troopData = troopData;
            this.troopIndex = troopIndex;
            this.gradeEquipments = gradeEquipments;

            // The root is shown before grading and may be hidden again by Clear when the score is
            // not positive.
            go.SetActiveEx(true);
            Gradings grading = gradeEquipments ?
                GradeEquipments(troopData, troopIndex) :
                GradeGems(troopData, troopIndex);

            // Returning here leaves the labels, sprite and effect from the previous Setup in
            // place, under a hidden root.
            if (grading.Score <= 0)
            {
                Clear();
                return;
            }

            labelModule.SetTextEx(grading.Text);
            labelScore.SetTextEx(grading.Score);
            spriteGrade.SetSpriteEx(grading.Sprite);
            LoadEffect(grading.Effect);
        }

        public void Clear()
        {
            go.SetActiveEx(false);
        }

        void OnClickButton()
        {
            // Remote troops can only be viewed; no popup opens.
            if (isRemote)
                return;

            Bean<UIMan>.Instance.NavigateShow(BuildPopupCmd());
            GUIHeroTroop.SaveAllAttributes();
        }

        private Gradings GradeEquipments(TroopDataProvider data, int troopIndex)
        {
            Gradings g = new Gradings();
            g.Score = gradingMan.CalcEquipmentsScore(data, troopIndex);
            // The grade comes from the score alone, and the sprite and effect come from the grade.
            g.Grade = gradingMan.GradeEquipmentsAndTreasures(g.Score);
            g.Sprite = gradingMan.GetEquipmentGradeSprite(g.Grade);
            g.Effect = gradingMan.GetEquipmentGradeEffect(g.Grade);
            g.Text = Strings.EquipmentsGrading;
            return g;
        }

        private Gradings GradeGems(TroopDataProvider data, int troopIndex)
        {
            Gradings g = new Gradings();
            g.Score = gradingMan.CalcGemsScore(data, troopIndex);
            g.Grade = gradingMan.GradeGems(g.Score);
            g.Sprite = gradingMan.GetGemGradeSprite(g.Grade);
            g.Effect = gradingMan.GetGemGradeEffect(g.Grade);
            g.Text = Strings.GemsGrading;
            return g;
        }

        private void LoadEffect(string effect)
        {
            if (goEffectRoot == null)
                return;

            // Requesting the effect already shown keeps the current instance and starts no new
            // load.
            if (currentEffect == effect)
                return;

            // The old instance is destroyed before the next load starts, so only one effect sits
            // under goEffectRoot.
            if (goEffect != null)
                GameObject.DestroyImmediate(goEffect, true);

            // Updated before the load starts so callbacks from earlier requests no longer match
            // and are dropped in OnEffectLoaded.
            currentEffect = effect;

            // A null or empty name only removes the old effect.
            if (string.IsNullOrEmpty(effect))
                return;

            EffectWait wait = ObjectPool<EffectWait>.Alloc();
            wait.Effect = effect;
            wait.Window = this;
            // The loader calls wait.OnEffectLoaded, which forwards to this window while Window is
            // set.
            CALTAVIA.Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(effect, wait.OnEffectLoaded);
        }

        private void OnEffectLoaded(EffectWait wait, UnityEngine.Object o)
        {
            if (wait == null || o == null)
                return;

            if (string.IsNullOrEmpty(currentEffect))
                return;

            // For example, LoadEffect("A") then LoadEffect("B") before A finishes: A's callback
            // compares "A" with "B" and returns.
            if (string.Compare(wait.Effect, currentEffect) != 0)
                return;

            goEffect = CALTAVIA.Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(currentEffect);
            goEffect.SetParentExAndResetLocal(goEffectRoot);
            // The references are cleared before the wait goes back to the pool, so a reused
            // instance does not point at this window.
            wait.Effect = null;
            wait.Window = null;
            ObjectPool<EffectWait>.Dealloc(wait);
        }

        /// <summary>
        /// The popup command matches the grading kind shown, and both commands carry the same troop
        /// data and index.
        /// </summary>
        private CmdBase BuildPopupCmd()
        {
            if (gradeEquipments)
            {
                GUIEquipmentGrading.Cmd cmd = new GUIEquipmentGrading.Cmd();
                cmd.TroopData = troopData;
                cmd.TroopIndex = troopIndex;
                return cmd;
            }

            GUIGemGrading.Cmd cmd2 = new GUIGemGrading.Cmd();
            cmd2.TroopData = troopData;
            cmd2.TroopIndex = troopIndex;
            return cmd2;
        }

        /// <summary>
        /// Value bundle passed from GradeEquipments or GradeGems back to Setup.
        /// </summary>
        struct Gradings
        {
            public int Score { get; set; }
            public int Grade { get; set; }
            public string Text { get; set; }
            public string Sprite { get; set; }
            public string Effect { get; set; }
        }

        /// <summary>
        /// Holds the requested effect name and the window, linking the async load callback back to
        /// the badge that asked for it.
        /// </summary>
        class EffectWait
        {
            public string Effect { get; set; }
            public GUIHeroTroopWearablesGrading Window { get; set; }

            public void OnEffectLoaded(UnityEngine.Object o)
            {
                // When Window was cleared, the callback has no target and does nothing.
                if(Window!=null)
                {
                    Window.OnEffectLoaded(this, o);
                }
            }
        }

        static class Strings
        {
            public static string EquipmentsGrading { get { return Locale.L("ui.wearables_grading.equpments"); } }
            public static string GemsGrading { get { return Locale.L("ui.wearables_grading.gems"); } }
        }
    }
}
