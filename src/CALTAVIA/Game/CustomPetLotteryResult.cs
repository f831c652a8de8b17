/*
 * Fills the description on the pet lottery result. A pet fragment lists its pet's base attributes
 * as "name,value" strings in a layout, while other items and bonuses show a text description.
 * CustomPetLotteryResultItem is the row that splits each such string back into a name label and a
 * value label.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class CustomPetLotteryResult:CustomBaseLotteryResult
	{
		public UITransformStatus descStatus;
		
		public DataSetLayout layout;
		public UILabel baseAttriDesc;
		/// <summary>
		/// Status "2" goes with the attribute list and "1" with the text label; a fragment whose
		/// pet config is missing still switches to "2" but leaves the layout's data unchanged.
		/// </summary>
		public override void RefreshAttr(CompoundDataItem data)
		{
			if (data.dataItem != null)
			{
				ConfItemPetFragment fragment = data.dataItem.Conf as ConfItemPetFragment;
				if (fragment != null)
				{
					descStatus.SetStatus("2");
					ConfPet pet = Config.Get<ConfPet>(fragment.pet_id);
					if (pet != null)
					{
						List<string> strs = new List<string>();
						for(int i = 0; i < pet.basic_attrs.Length; ++ i)
						{
							strs.Add(string.Format("{0},{1}", pet.basic_attrs[i].AttrSetName, pet.basic_attrs[i].AttrSetValue));
						}
						layout.SetData(new ListProvider(strs));
					}
				}
				else
				{
					descStatus.SetStatus("1");
					baseAttriDesc.SetTextEx(data.dataItem.Conf.Description1);
				}
			}
			else
			{
				descStatus.SetStatus("1");
				baseAttriDesc.SetTextEx(data.bounus.Description);
			}
		}
	}
	
	public class CustomPetLotteryResultItem : UIListItem
	{
		public UILabel attrName;
		public UILabel attrValue;
		public override void OnItemDataUpdated(int i, object d)
		{
			string str = d as string;
			// "Attack,120" gives the name "Attack" and the value "120"; parts after the second are
			// dropped, and a string with fewer than two parts leaves both labels as they were.
			string[] datas = str.Split(',');
			if (datas != null && datas.Length >= 2)
			{
				attrName.SetTextEx(datas[0]);
				attrValue.SetTextEx(datas[1]);
			}
		}
	}
}
