/*
 * List item for a hero fragment stack in the bag. It shows the fragment icon, a collected/required
 * count with a slider, and one of three controls: a compose button, a get-more button or an owned
 * label. Clicking the item opens the fragment info dialog in the Owned state, and the get button
 * opens it in the UnOwned state. Compose sends a hero exchange through HeroMan.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
  public class GUIHeroFragmentBagItem : UIListItem
  {
    public UIUnifiedIcon icon;

    public UISlider fragment_slider;
    public UILabel fragment_progress;

    public GameObject btnGetFragment;
    public GameObject btnCompose;

    public GameObject gotLable;

    DataItemHeroFragment fragment = null;

    public override bool IsRightItemForData(object d)
    {
      var dataSlot = d as DataBagSlot;
      return dataSlot != null && dataSlot.dataItem is DataItemHeroFragment;
    }

    protected override void OnStart()
    {
      InitEventHandler();
    }

    void InitEventHandler()
    {
      this.gameObject.OnClick(OnClickHeroFragmentInfo);
      btnGetFragment.OnClick(OnClickGetFragment);
      btnCompose.OnClick(OnClickCompose);
    }

    void OnClickHeroFragmentInfo()
    {
      if (null != fragment)
        HeroTool.OpenHeroFragmentInfoFromBag(fragment.uuid, (int)GUIHeroFragmentInfo.State.Owned);
    }

    void OnClickGetFragment()
    {
      if (null != fragment)
        HeroTool.OpenHeroFragmentInfoFromBag(fragment.uuid, (int)GUIHeroFragmentInfo.State.UnOwned);
    }

    public void OnClickCompose()
    {
      if (fragment == null)
        return;
      if (ItemTool.CheckHeroPackageIsFull())
        return;

      HeroMan.Instance.CommitHeroExchange(fragment.ConfFragment.hero_id, fragment.id);
    }

    void RefreshImpl(DataItemHeroFragment item)
    {
      icon.Show(item.Conf).SetName(item.Conf.NameWithColor);
      // The count is read from the main pack by item id rather than from this slot, so 3 collected
      // against 10 required shows 3/10 and a slider at 0.3.
      int num = ItemMan.Instance.GetCount(BagType.MAIN_PACK, item.id);

      int req_count = item.ConfFragment.req_fragment_count_to_convert;
      fragment_progress.SetTextEx(string.Format("{0}/{1}", num, req_count));
      fragment_slider.SetSliderValueEx((float)num / req_count);

      // All three are hidden first so that only the branch below turns one on, even when the item
      // is reused for other data.
      btnCompose.SetActiveEx(false);
      btnGetFragment.SetActiveEx(false);
      gotLable.SetActiveEx(false);
      if (true == HeroUtils.CanHeroFragmentCompose(item))
      {
        var confHeroFrag = item.Conf as ConfItemHeroFragment;
        // A composable fragment for a hero the player already has, or whose config is not a hero
        // fragment config, shows the got label instead of the compose button.
        if (confHeroFrag != null && !HeroMan.Instance.HasAnyHero(x => x.cfgId == confHeroFrag.hero_id))
          btnCompose.SetActiveEx(true);
        else
          gotLable.SetActiveEx(true);
      }
      else
      {
        btnGetFragment.SetActive(true);
      }
    }

    public override void OnItemDataUpdated(int i, object d)
    {
      var slot = d as DataBagSlot;
      if (slot == null) return;

      var item = slot.dataItem as DataItemHeroFragment;
      if (item != null)
      {
        fragment = item;
        RefreshImpl(item);
      }
    }
  }
}
