/*
 * Shows a boss introduction card, with name, title, badge and one matching effect object, for a
 * cutscene that is already playing. OnShow takes the first playing controller for the command's
 * template, picks the monster to describe and hands it to ShowBossInfo; if any step fails it logs
 * a warning and finishes. Skipping tells that controller to skip and closes the window.
 */
using System.Linq;
using Client.Character;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIBossOnStage : GUIWindow
  {
    public class Cmd : CmdBase
    {
      public readonly Anim.Config.AnimTemplate template;
      public readonly string parameter;

      public Cmd() : base(CmdID.CmdBossOnStage) { }

      public Cmd(Anim.Config.AnimTemplate template, string parameter) : base(CmdID.CmdBossOnStage)
      { 
        this.template = template;
        this.parameter = parameter;
      }
    }

    public UILabel labelName;
    public UILabel labelTitle;
    public UnityEngine.Collider btnSkip;
    public UISprite badge;
    public UnityEngine.GameObject[] effects;

    Cmd Command { get { return GetCmd<Cmd>(); } }

    // controller
    Anim.AnimController controller;


    protected override void OnInit()
    {
      btnSkip.OnClick(OnSkip);
    }

    protected override void OnShow()
    {
      base.OnShow();

      // 获取 controller
      var template = Command.template;
      if (template != null)
      {        
        // 选择 第一个 播放中的 controller
        var playing = Anim.AnimManager.Instance.GetPlayingControllers(Command.template.id);
        if (playing.Count > 0) controller = playing[0];

        // 选择 第一个 boss
        if (controller != null)
        {
          bool input = true;
          Anim.AnimMonster targetMonster = null;

          // 优先选择 指定的 AnimMonster 作为信息展示的目标
          input = false;
          foreach (var r in controller.Context.GetResourcesOfType(Anim.Config.AnimUnitType.AnimUnitMonster))
          {
            if (r.Key == Command.parameter)
            {
              targetMonster = (r as Anim.AnimMonster);
              input = targetMonster != null && targetMonster.Input;
              break;
            }
          }

          // 若找不到 默认 选择 第一个 AnimMonster
          if (targetMonster == null) 
          {
            // Without a match, a monster is chosen only when exactly one has Input set; zero or
            // several leave the target null and the window finishes.
            var monsters = controller.Context.GetResourcesOfType(Anim.Config.AnimUnitType.AnimUnitMonster).Where(m => m.Input);
            if (monsters.Count() == 1)
              targetMonster = monsters.First() as Anim.AnimMonster;
            input = targetMonster != null && targetMonster.Input;
          }

          if (targetMonster != null && ShowBossInfo(targetMonster, input)) 
          {
            return;
          }
        }
      }

      LogMan.Warning("无法显示Boss信息");
      Finish();
    }


    bool ShowBossInfo(Anim.AnimMonster monster, bool input)
    {
      // boss info
      var impl = monster.GetImplement() as FFAnimMonster;

      // NPC
      var npc = impl.Monster.Character as NPC;
      if (npc != null)
      {
        // 查找 BossAnim 
        ConfBossAnim anim = input ? Config.Get<ConfBossAnim>(npc.TemplateData.id) : null;
        // The template-id lookup runs only for an Input monster; when it is skipped or finds
        // nothing, the single ConfBossAnim whose anim_id equals the template id is used, and zero
        // or several matches mean no card.
        if (anim == null)
        {
          var fit = Config.ReadFullDict<ConfBossAnim>().Values.Where(c => c.anim_id == Command.template.id);
          if (fit.Count() == 1)
            anim = fit.First();
        }

        if (anim != null)
        {
          string bossName = null;
          if (!string.IsNullOrEmpty(anim.boss_name)) bossName = Locale.L(anim.boss_name);
          // A configured boss_name wins; otherwise an Input monster shows its template name and
          // any other monster shows its Present text.
          if (string.IsNullOrEmpty(bossName)) bossName = input ? Locale.L(npc.TemplateData.name) : Locale.L(npc.TemplateData.Present.text);

          labelName.SetTextEx(bossName);
          labelTitle.SetTextEx(Locale.L(anim.title));
          badge.SetSpriteEx(anim.badge);

          // 播放 特效
          for (int i = 0; i < effects.Length; ++i)
          {
            // Only the effect object whose name equals the config's effect stays active, and all
            // others are turned off.
            effects[i].SetActiveEx(effects[i] != null && effects[i].name == anim.effect);
          }

          return true;
        }
      }

      return false;
    }

    void OnSkip()
    {
      // Skips the cutscene chosen in OnShow, if there is one, then closes the window.
      if (controller != null)
      {
        controller.Skip();
        controller = null;
      }

      Finish();
    }

  }
}
