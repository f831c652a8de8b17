/*
 * Confirmation window for evolving a hero. The Cmd that opens it carries the hero's uuid, the
 * target grade and the heroes to show. OnRefresh draws those heroes into the icon slots. OK hides
 * the window, sends the evolve request through HeroMan and starts tracking the hero's attributes,
 * while Cancel only hides the window.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
  public class GUIHeroEvolveConfirm : GUIWindow
  {
    public class Cmd : CmdBase
    {
      public long HeroUuid;
      public int HeroGrade;
      public List<DataHero> ConfirmHeroes;

      public Cmd() : base(CmdID.CmdHeroEvolveConfirm)
      {
        
      }
    }

    public UIUnifiedIcon[] icons;
    public UILabel msg;

    public GameObject btnOk;
    public GameObject btnCancel;
 
    protected override void OnInit()
    {
      InitView();
      InitEventHandler();
    }

    private void InitView()
    {
    }

    private void InitEventHandler()
    {
      btnOk.OnClick(OnClickBtnOk);
      btnCancel.OnClick(OnClickBtnCancel);
    }

    void OnClickBtnOk()
    {
      UIMan.Instance.NavigateHide(CmdID.CmdHeroEvolveConfirm);

      var cmd = GetCmd<GUIHeroEvolveConfirm.Cmd>();
      if (cmd != null)
      {
        HeroMan.Instance.CommitHeroEvolve(cmd.HeroUuid, cmd.HeroGrade);

        var hero = HeroMan.Instance.GetHeroFromUUID(cmd.HeroUuid);
        // Attribute tracking starts only when the uuid still resolves to a hero after the commit.
        if(hero != null) UITrackerMan.Instance.StartTrackHeroAttr(hero);
      }
    }

    void OnClickBtnCancel()
    {
      UIMan.Instance.NavigateHide(CmdID.CmdHeroEvolveConfirm);
    }

    void RefreshHeroIcons(List<DataHero> data)
    {
      // Fills the slots in order; with 3 icons and 2 heroes the third icon is cleared, and any
      // heroes beyond the last icon are not shown.
      for (int i = 0, l = icons.Length; i < l; i++)
      {
        var heroIcon = icons[i];
        if (i < data.Count)
        {
          var h = data[i];
          heroIcon.Show(h)
            .SetCount(h.level);
        }
        else
        {
          heroIcon.Clear();
        }
      }
    }

    protected override void OnRefresh()
    {
      var cmd = GetCmd<Cmd>();
      if (cmd == null)
        return;
      if (null == cmd.ConfirmHeroes)
        return;

      RefreshHeroIcons(cmd.ConfirmHeroes);
    }
  }
}
