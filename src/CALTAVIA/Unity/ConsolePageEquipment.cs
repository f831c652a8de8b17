/*
 * Debug page for equipping items by hand. It lists the items in the equipment pack, keeps typed
 * UUID and slot text between draws, and passes the parsed numbers to EquipmentMan's put-on or
 * put-off commit.
 */
using System.Text;
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsolePageEquipment : ConsolePage
	{
		private readonly StringBuilder sb = new StringBuilder();
		/// <summary>
		/// Both fields start as 0 and keep their edits because TextField's return value is stored
		/// back on each draw.
		/// </summary>
		string uuid = "0";
		string pos = "0";
		public ConsolePageEquipment() : base("Equipment")
		{
		}

		public override void OnGUI()
		{
			GUILayout.BeginVertical("box");
			DrawInput();
			DrawItems();
			DrawButtons();
			GUILayout.EndVertical();
		}

		/// <summary>
		/// 穿戴输入控制输入框
		/// </summary>
		private void DrawInput()
		{
			GUILayout.Label("UUID:");
			uuid = GUILayout.TextField(uuid);
			GUILayout.Label("Pos:");
			pos = GUILayout.TextField(pos);
		}

		private void DrawButtons()
		{
			GUILayout.BeginHorizontal();
			Button("Put On", ClickPutOn);
			Button("Put Off", ClickPutOff);
			GUILayout.EndHorizontal();
		}

		/// <summary>
		/// 获取当前装备信息
		/// </summary>
		private void DrawItems()
		{
			GUILayout.BeginVertical();
			// The builder is shared across draws, so it is emptied before the list is rebuilt.
			sb.Remove(0, sb.Length);
			// The TempList is disposed by the using block once the lines are appended.
			using (TempList<DataBagSlot> equipmentPackCells = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
			{
				for (var i = 0; i < equipmentPackCells.Count; i++)
				{
					var equipData = equipmentPackCells[i];
					sb.AppendFormat("ItemId:{0},UUID:{1}\n", equipData.dataItem.id, equipData.itemUuid);
				}
			}
			GUILayout.TextArea(sb.ToString());
			GUILayout.EndVertical();
		}
		
		/// <summary>
		/// The commit runs only when both fields parse, and does nothing otherwise. For example, a
		/// UUID of 12a or an empty position leaves the commit uncalled.
		/// </summary>
		private void PutTemplate(System.Action<long, int> CommitFunction)
		{
			long tempID;
			int tempPos;
			if (long.TryParse(uuid, out tempID)
			    && int.TryParse(pos, out tempPos))
				CommitFunction(tempID, tempPos);
		}

		private void ClickPutOn()
		{
			PutTemplate(Bean<EquipmentMan>.Instance.CommitPutOnEquipment);
		}

		private void ClickPutOff()
		{
			PutTemplate(Bean<EquipmentMan>.Instance.CommitPutOffEquipment);	
		}
	}
}
