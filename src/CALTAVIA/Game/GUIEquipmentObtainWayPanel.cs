/*
 * Fills a list of ways to obtain an item. Each SetObtainWay overload sets the list's row count
 * from an obtainWay array and shows the empty marker when that count is zero. The tutorial helpers
 * then find buttons inside the rows by child name.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;

	using CALTAVIA.Unity;

	/// <summary>
	/// 物品获得途径。
	/// </summary>
	public class GUIEquipmentObtainWayPanel : GUIView
	{
		public UIList list;
		public GameObject empty;

		public void SetObtainWay(DataItemEquipment data)
		{
			this.list.Count = data.item.obtainWay.Length;
			this.empty.SetActive(this.list.Count == 0);
		}

		public void SetObtainWay(ConfItem conf)
		{
			this.list.Count = conf.obtainWay.Length;
			this.empty.SetActive(this.list.Count == 0);
		}

		public void SetObtainWay(int confId)
		{
			ConfItem conf = ConfItem.Get(confId);
			this.list.Count = conf.obtainWay.Length;
			this.empty.SetActive(this.list.Count == 0);
		}

		public void SetObtainWay(ConfItemEquipment confItemEquip)
		{
			// Looks the item up in ConfItem by the equipment config's id, so that id must also
			// exist as a ConfItem.
			this.SetObtainWay(confItemEquip.id);
		}

		public GameObject GetButton(string name, int index)
		{
			UIListElement ele = this.list.GetElement(index);
			return ele.transform.Find(name).gameObject;
		}

		public void DoTutorialStep(string title, int step)
		{
			foreach (Transform child in this.list.wrapContent.transform)
			{
				GameObject itemObj = child.gameObject;
				UILabel name = itemObj.transform.Find("Name").GetComponent<UILabel>();
				if (name.text == title)
				{
					// Step 2 gives "Button2". Every row whose Name label equals the title gets
					// that button's arrow shown.
					string buttonName = "Button" + step;
					this.GuideArrow(true, itemObj.transform.Find(buttonName).gameObject);
				}
			}
		}

		void GuideArrow(bool value, GameObject obj)
		{
			GameObject go = obj.transform.Find("GuideArrow").gameObject;
			go.SetActive(value);
		}
	}
}
