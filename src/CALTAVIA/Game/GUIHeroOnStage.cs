/*
 * Shows a name card for a hero or NPC in a cutscene that is already playing. OnShow takes the
 * first playing controller for the command's template and tries the hero display first, then the
 * NPC display. It logs an error and finishes only when a controller was found but neither display
 * could fill the labels. Both paths choose their target through FindTarget.
 */
using Client.Character;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIHeroOnStage : GUIWindow
  {
    public class Cmd : CmdBase
    {
      public readonly Anim.Config.AnimTemplate template;
      public readonly string parameter;

      public Cmd() : base(CmdID.CmdHeroOnStage) { }

      public Cmd(Anim.Config.AnimTemplate template, string parameter) : base(CmdID.CmdHeroOnStage)
      { 
        this.template = template;
        this.parameter = parameter;
      }
    }

    public UIWidget anchor;
    public UILabel label;
    public UILabel labelEnHead;
    public UILabel labelEnTail;

    Cmd Command { get { return GetCmd<Cmd>(); } }


    protected override void OnShow()
    {
      var template = Command.template;
      if (template != null)
      {
        // 选择 第一个 播放中的 controller
        Anim.AnimController controller = null;
        var playing = Anim.AnimManager.Instance.GetPlayingControllers(Command.template.id);
        if (playing.Count > 0) controller = playing[0];

        if (controller != null)
        {
          if (!ShowHeroInfo(controller) && !ShowNPCInfo(controller))
          {
            LogMan.Error("无法显示Hero信息");
            Finish();
          }
        }
      }
    }

    /// <summary>
    /// With a parameter, returns the resource whose Key matches it, or null if none does; without
    /// one, returns a resource only when exactly one of that type exists.
    /// </summary>
    Anim.AnimCharacter FindTarget(Anim.AnimController controller, Anim.Config.AnimUnitType type)
    {
      Anim.AnimCharacter hero = null;
      var heroes = controller.Context.GetResourcesOfType(type).ToArray();
      if (!string.IsNullOrEmpty(Command.parameter))
      {
        foreach (var h in heroes)
        {
          if (h.Key == Command.parameter)
          {
            hero = h as Anim.AnimCharacter;
            break;
          }
        }
      }
      else if (heroes.Length == 1)
      {
         hero = heroes[0] as Anim.AnimCharacter;
      }

      return hero;
    }

    bool ShowHeroInfo(Anim.AnimController controller)
    {
      // hero info
      var hero = FindTarget(controller, Anim.Config.AnimUnitType.AnimUnitHero) as Anim.AnimHero;
      if (hero == null) return false;

      var impl = hero.GetImplement() as FFAnimHero;
      if (impl != null && impl.Hero != null)
      {
        // The hero's own name is shown as stored; only the English name goes through Locale.L.
        label.SetTextEx(impl.Hero.Data.Conf.Name);

        var engName = impl.Hero.Data.Conf.english_name;
        if (!string.IsNullOrEmpty(engName))
        {
          string engHead, engTail;
          string localedEngName = Locale.L(engName);
          // The localized English name is split at its first space, so "Ab Cd Ef" gives head "Ab"
          // and tail "Cd Ef"; a name with no space, or one starting with a space, goes wholly into
          // the head. With no English name, both labels keep their previous text.
          int blank = localedEngName.IndexOf(" ");
          if (blank > 0)
          {
            engHead = localedEngName.Substring(0, blank);
            engTail = localedEngName.Substring(blank + 1);
          }
          else
          {
            engHead = localedEngName;
            engTail = "";
          }
          labelEnHead.SetTextEx(engHead);
          labelEnTail.SetTextEx(engTail);
        }

        return true;
      }

      return false;
    }

    bool ShowNPCInfo(Anim.AnimController controller)
    {
      // NPC info
      var npc = FindTarget(controller, Anim.Config.AnimUnitType.AnimUnitNPC) as Anim.AnimNPC;
      if (npc == null) return false;

      var impl = npc.GetImplement() as FFAnimNPC;
      if (impl != null && impl.NPC != null)
      {
        label.SetTextEx(Locale.L(impl.NPC.TemplateData.name));
        // NPCs have no English name, so both English labels are blanked.
        labelEnHead.SetTextEx("");
        labelEnTail.SetTextEx("");

        return true;
      }

      return false;
    }

    /// <summary>
    /// Puts a newline between characters except inside [...] runs, which stay together: "A[b]C"
    /// becomes A, newline, [b], newline, C.
    /// </summary>
    string ToVerticalText(string text)
    {
      bool escape = false;
      string sep = "";

      var sb = new System.Text.StringBuilder();
      for (int s = 0; s < text.Length; ++s)
      {
        if (!escape) sb.Append(sep);

        if (text[s] == '[') escape = true;
        else if (text[s] == ']') escape = false;

        sb.Append(text[s]);

        sep = "\n";
      }
      return sb.ToString();
    }

  }
}
