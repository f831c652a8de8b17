/*
 * Shows a hero next to its destiny partner hero, with two icons, a description and two effects
 * that reflect whether the pairing is active. SetHero does all the work: it looks up the partner's
 * config and decides whether to grey each icon. The grey check uses the local hero collection when
 * the player's own heroes are shown, and the remote troop or assist list otherwise. SetHero also
 * picks the description text and colour and switches the effects. The click handlers read the
 * heroes stored by SetHero, so a click does nothing until SetHero has run with a hero that has a
 * destiny; each click opens a hero info dialog and then hides the fragment info window.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
  public class GUIHeroDestinyDisplay : GUIView
  {
    public UIUnifiedIcon IconSelf;
    public Collider buttonSelf;

    public UIUnifiedIcon IconDestiny;
    public Collider buttonDestiny;

    public UILabel description;
    public GameObject EffectGlow;
    public GameObject EffectLight;

    DataHero selfData;
    ConfHero destinyData;

    TroopDataProvider RemoteHeroData { get { return HeroMan.Instance.RemoteHeroData; } }

    public void ResetData()
    {
      description.SetTextEx(string.Empty);
    }

    void Start()
    {
      ActiveEffect(EffectGlow, false);
      ActiveEffect(EffectLight, false);
      IconSelf.OnClickIcon += OnClickSelf;
      IconDestiny.OnClickIcon += OnClickDestiny;
    }

    void OnClickSelf()
    {
      if (selfData != null)
      {
        HeroTool.OpenHeroInfoDialog(selfData, 1);
        UIMan.Instance.NavigateHide(CmdID.CmdHeroFragmentInfo);
      }
    }

    void OnClickDestiny()
    {
      if (destinyData != null)
      {
        // Prefers the player's owned copy of the partner so the dialog gets that hero's data; if
        // none is owned, the dialog opens from the config id alone.
        var destDataInHero = HeroMan.Instance.GetHeroByCfgId(destinyData.id);
        if (destDataInHero != null)
        {
          HeroTool.OpenHeroInfoDialog(destDataInHero, 1);
        }
        else
        {
          HeroTool.OpenHeroInfoDialog(destinyData.id, 1);
        }
        UIMan.Instance.NavigateHide(CmdID.CmdHeroFragmentInfo);
      }
    }

    public void SetHero(DataHero hero)
    {
      selfData = hero;
      if (selfData == null)
      {
        LogMan.Crash("current hero is null");
        return;
      }
      // A hero without a destiny hides the whole view and leaves the icons, text and effects as
      // they were.
      if (!hero.HasDestiny)
      {
        this.SetActiveEx(false);
        return;
      }

      var destinyId = hero.Conf.destiny_hero_id;
      destinyData = Config.Get<ConfHero>(destinyId);
      if (destinyData == null)
      {
        LogMan.Crash("destiny hero id NOT found, GD check it out plz, id is {0}".F(destinyId));
        return;
      }
      // is_host chooses the source for both grey checks below: the local hero collection for the
      // player's own heroes, or RemoteHeroData's troop and assist list otherwise.
      bool is_host = HeroMan.Instance.IsHostHeroData;

      //hero grey or not
      var b_self_grey = is_host ?
	      !HeroMan.Instance.HasAnyHero(x => x.cfgId == selfData.cfgId) :
	      !HeroMan.Instance.RemoteHeroData.IsHeroInTroopOrAssist(selfData.cfgId);


      var b_destiny_grey = is_host ?
	      !HeroMan.Instance.HasAnyHero(x => x.cfgId == destinyData.id) :
	      !HeroMan.Instance.RemoteHeroData.IsHeroInTroopOrAssist(destinyData.id);



      var b_active = HeroMan.Instance.AreHeroesDestinyActive(selfData.cfgId, destinyData.id);
      var col = b_active ? Color.white : Color.gray;
      this.description.SetColorEx(col);
      var destDataInHero = HeroMan.Instance.GetHeroByCfgId(destinyData.id);
      // The partner icon and name come from the owned hero's config when the player has that hero,
      // and from the partner config looked up above otherwise.
      if (destDataInHero != null)
      {
        IconDestiny.Show(destDataInHero.Conf).SetDarken(b_destiny_grey);

        description.SetTextEx(b_active ? Locale.L("ui.hero.destiny.desc.active") : Locale.L("ui.hero.destiny.desc.deactive", destDataInHero.Conf.NameWithColor));
      }
      else
      {
        IconDestiny.Show(destinyData).SetDarken(b_destiny_grey);

        description.SetTextEx(b_active ? Locale.L("ui.hero.destiny.desc.active") : Locale.L("ui.hero.destiny.desc.deactive", destinyData.NameWithColor));
      }

      IconSelf.Show(hero.Conf).SetDarken(b_self_grey);
      this.SetActiveEx(true);

      ActiveEffect(EffectGlow, b_active);
      ActiveEffect(EffectLight, b_active);
    }

    /// <summary>
    /// Turning the object off before setting the wanted state makes an already active effect go
    /// through Unity's disable and enable again, which restarts it.
    /// </summary>
    void ActiveEffect(GameObject g, bool is_active)
    {
      g.SetActiveEx(false);
      g.SetActiveEx(is_active);
    }
  }
}
