/*
 * Shows one of four equipment hint markers for a hero, chosen by the ItemMan suggestion; each
 * marker is on only when the status matches it, so a status that matches none of them hides all
 * four.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
  public class GUIHeroEquipStatusIndicator : GUIView
  {
    public GameObject equip;
    public GameObject change;
    public GameObject strengthen;
    public GameObject refine;

    public void SetStatus(ItemMan.SuggestType status)
    {
      equip.SetActiveEx(status == ItemMan.SuggestType.Has);
      refine.SetActiveEx(status == ItemMan.SuggestType.Refine);
      strengthen.SetActiveEx(status == ItemMan.SuggestType.Strengthen);
      change.SetActiveEx(status == ItemMan.SuggestType.Change);
    }
  }
}
