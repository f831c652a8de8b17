/*
 * Shows the name of the skill behind the currently playing animation, on the left or right panel.
 * OnShow takes the first playing controller for the command's template and treats its callerId as
 * the skill id. The name is split into its first character and the rest for two labels, and an
 * icon is picked from the skill's hero feature type. If the caster hero's destiny is active for
 * the host player and the skill has a destiny name, that name is shown instead. Without a usable
 * skill, the window logs a warning and closes.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {

public class GUISceneSkillText : CALTAVIA.Unity.GUIWindow {
	public class Cmd : CALTAVIA.Unity.CmdBase
	{
        public readonly Anim.Config.AnimTemplate template;
        public readonly string parameter;
		public Cmd()
			: base(CmdID.CmdSceneSkillText)
		{
		}
		public Cmd(Anim.Config.AnimTemplate template, string parameter)
			: base(CmdID.CmdSceneSkillText)
		{
            this.template = template;
            this.parameter = parameter;
		}
	}

    public UnityEngine.GameObject rootLeft;
    public UnityEngine.GameObject rootRight;
    public UILabel labelLeftFirst;
    public UILabel labelLeft;
    public UISprite iconLeft;
    public UILabel labelRightFirst;
    public UILabel labelRight;
    public UISprite iconRight;

    /// <summary>
    /// Kept from OnShow for GetSkillName; it is null when the context is not an
    /// FFAnimRuntimeContext, and then the plain name is used.
    /// </summary>
    private FFAnimRuntimeContext context;
	private Cmd Command
	{
        get { return GetCmd<Cmd>(); }
    }

	protected override void OnShow()
	{
        Anim.Config.AnimTemplate template = Command.template;
        if (template != null)
        {
            Anim.AnimController controller = null;
            List<Anim.AnimController> controllersList = Anim.AnimManager.Instance.GetPlayingControllers(Command.template.id);
            if (controllersList.Count > 0)
                controller = controllersList[0];
            if (controller != null)
            {
                context = controller.Context as FFAnimRuntimeContext;
                if (ShowSkillName(controller.Context.callerId))
                    return;
            }
        }
        // Reached when there is no template, no playing controller or no usable skill.
        LogMan.Warning("无法显示技能信息");
        Finish();
	}

    private bool ShowSkillName(int skillId)
    {
        // A non-positive id, a missing config or a null name all make OnShow close the window.
        if (skillId <= 0)
            return false;
        var skill = Config.Get<ConfSkill>(skillId);
        if (skill == null || skill.Name == null)
            return false;

        // Only the exact text "left" picks the left panel; any other value, null included, picks
        // the right.
        bool leftSide = (Command.parameter == "left");

        rootLeft.SetActiveEx(leftSide);
        rootRight.SetActiveEx(!leftSide);
        if (leftSide)
        {
            SetSkill(labelLeftFirst, labelLeft, iconLeft, skill);
        }
        else
        {
            SetSkill(labelRightFirst, labelRight, iconRight, skill);
        }
        return true;
    }

    private void SetSkill(UILabel labelFirst, UILabel labelSecond, UISprite icon, ConfSkill skill)
    {
        string fullName = GetSkillName(skill);
        // "Fireball" becomes "F" in the first label and "ireball" in the second.
        string firstWord = fullName.Substring(0, 1);
        string remainWord = fullName.Substring(1);

        labelFirst.SetTextEx(firstWord);
        labelSecond.SetTextEx(remainWord);

        // Feature types not listed here leave the icon sprite as it was.
        if (skill.prompt_hero_type == HeroFeatureType.HERO_FEATURE_DPS)
            icon.SetSpriteEx("atlas_battle_common/icon_sprite_a305");
        else if (skill.prompt_hero_type == HeroFeatureType.HERO_FEATURE_HEALS)
            icon.SetSpriteEx("atlas_battle_common/icon_sprite_a306");
        else if (skill.prompt_hero_type == HeroFeatureType.HERO_FEATURE_TANK)
            icon.SetSpriteEx("atlas_battle_common/icon_sprite_a307");
    }

    private string GetSkillName(ConfSkill skill)
    {
        if (context == null)
            return skill.Name;
        
        // The hero resource registered as "caster" on the animation context.
        Anim.AnimHero animHero = context.GetInputResource<Anim.AnimHero>("caster");
        var player = Client.Character.PlayerManager.Instance.GetHostPlayer();
        if (player == null || animHero == null)
            return skill.Name;

        var heroWrapper = animHero.GetImplement() as FFAnimHero;
        if (heroWrapper == null)
            return skill.Name;
        bool heroDestinyActive = player.IsHeroDestinyActive(heroWrapper.GetCharacter() as Client.Character.Hero);
        // The destiny name is used only when the destiny is active and the name is not empty.
        if (!heroDestinyActive || string.IsNullOrEmpty(skill.DestinyName))
            return skill.Name;
        return skill.DestinyName;
    }
}

} // end namespace
