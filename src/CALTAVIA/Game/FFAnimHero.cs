/*
 * Specializes FFAnimCharacter for heroes, built either from a game Character, kept as Hero when it
 * is one, or from a DemoHero's view. For demo heroes, built-in names listed in
 * builtInDemoHeroActions are resolved by the DemoHero first; other names fall back to the base
 * mapping. The base result then passes through ParseActionNameWithEscapeToken, which for demo and
 * main heroes formats it with a gender token. Destroy also kills and removes the hero, and
 * SetAIEnabled toggles the stage hint indicator for the main hero.
 */
using System.Collections.Generic;
using Client.Character;
using Client;
using Unique.Cameras;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Object handed to StringUtil.Format; sex holds the gender signal.
	/// </summary>
	public class ActionNameContext
	{
		public string sex;
	}

	public class FFAnimHero : FFAnimCharacter, Anim.IAnimHero
	{
		private readonly Hero hero;

		private readonly DemoHero demoHero;

		private ActionNameContext actionNameContext;

        /// <summary>
        /// Built-in storyboard names that a DemoHero resolves through its own action types.
        /// </summary>
        private readonly Dictionary<string, CharacterActionType> builtInDemoHeroActions = new Dictionary<string, CharacterActionType>()
        {
            { FFAnimCharacter.ActionBorn, CharacterActionType.ACTION_BORN },
            { FFAnimCharacter.ActionStand, CharacterActionType.ACTION_STAND },
            { FFAnimCharacter.ActionSelection, CharacterActionType.ACTION_SELECTION },
            { FFAnimCharacter.ActionMove, CharacterActionType.ACTION_MOVE },
            { FFAnimCharacter.ActionDie, CharacterActionType.ACTION_DEAD },
        };

		public FFAnimHero(Character character) : base(character)
		{
			if (character is Hero)
				this.hero = character as Hero;
		}

        /// <summary>
        /// Passes only the view to the base, so character and stageUnit stay null.
        /// </summary>
        public FFAnimHero(DemoHero demoHero) : base(demoHero.View)
		{
            this.demoHero = demoHero;
		}

        public Hero Hero
        {
            get
            {
                return this.hero;
            }
        }

        public override bool IsDead 
        {
		    // Also dead without a stage unit, so a demo hero, which has none, always reports true.
		    get { return base.IsDead || stageUnit == null; }
        }

        public bool ShouldCreateNew
        {
            get
            {
                if (hero != null)
                {
                    // True when the hero's real config id differs from its config id.
                    if (hero.Data.realCfgId != hero.Data.cfgId)
                        return true;
                }
                return false;
            }
        }

		public bool IsFemale
		{
			get
			{
                // Only a main hero can be female here; a demo hero asks its player info.
                if (hero != null)
                    return hero.IsMainHero && hero.Gender == Gender.GENDERTYPE_FEMALE;
                else if (this.demoHero != null)
                    return this.demoHero.GetPlayerInfo().Gender == Gender.GENDERTYPE_FEMALE;
                else
                    return false;
			}
		}

        public override void SetAIEnabled(bool enabled)
        {
            base.SetAIEnabled(enabled);

            // 恢复教学指示器
            if (this.hero != null && this.hero.IsMainHero && Singleton<GfxEffectMan>.Instance != null && Singleton<Client.Stages.StageHintManager>.Instance != null)
            {
                // The indicator is disabled while AI is off and enabled again when it returns.
                if (enabled)
                {
                    Singleton<Client.Stages.StageHintManager>.Instance.SetIndicatorDisabled(false);
                }
                else
                {
                    Singleton<Client.Stages.StageHintManager>.Instance.SetIndicatorDisabled(true);
                }
            }
        }

		public override void Destroy()
		{
			// The base detaches the object and destroys the stage unit before the hero is killed
			// and removed from the manager.
			base.Destroy();

			if (this.hero != null)
			{
				this.hero.KillImmediately();
				Singleton<HeroManager>.Instance.DestroyHero(this.hero.ID);
			}
		}

		protected override string ParseActionNameWithEscapeToken(string actionName)
		{
			// Built once and cached, defaulting to "m"; heroes that are neither demo nor main get
			// no context and keep the name unchanged.
			if (((this.demoHero != null) || ((this.hero != null) && this.hero.IsMainHero)) && this.actionNameContext == null)
			{
                string gender_signal = "m";
                if (this.hero != null)
                    gender_signal = this.hero.GenderSignal;
                else if (this.demoHero != null && this.demoHero.GetPlayerInfo() != null)
                    gender_signal = this.demoHero.GenderSignal;
                this.actionNameContext = new ActionNameContext
                {
                    sex = gender_signal,
                };
			}

			if (this.actionNameContext != null)
			{
                return StringUtil.Format(actionName, this.actionNameContext);
			}

			return actionName;
		}

        public override string ParseActionName(string actionName, bool builtin)
        {
			// A null from the DemoHero falls back to the base, which with no character returns the
			// name as given, e.g. "stand" itself.
			if ((this.hero == null) && (this.demoHero != null) && builtin)
			{
                if (this.builtInDemoHeroActions.ContainsKey(actionName))
				{
                    var actionName2 = this.demoHero.GetActionName(this.builtInDemoHeroActions[actionName]);
					if (actionName2 != null) return actionName2;
				}
			}

            return base.ParseActionName(actionName, builtin);
        }
	}
}
