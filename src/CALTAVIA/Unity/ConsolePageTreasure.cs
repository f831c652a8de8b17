/*
 * Debug page with two rows of two buttons that raise or lower treasure strengthen and refine
 * levels through ItemMan.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsolePageTreasure : ConsolePage
	{
		public ConsolePageTreasure() : base("Treasure")
		{
			
		}
		
		public override void OnGUI()
		{
			GUILayout.BeginVertical ("box");
			DrawButtons ();
			GUILayout.EndVertical ();
		}
		
		/// <summary>
		/// The top row adds and the bottom row subtracts. Each click makes one ItemMan call with no
		/// arguments, so ItemMan decides which items change and by how much.
		/// </summary>
		private void DrawButtons()
		{
			GUILayout.BeginHorizontal ();

			this.Button ("增加强化等级", ClickAddStrengthen);
			this.Button ("增加精炼等级", ClickAddRefine);
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			this.Button ("减小强化等级", ClickSubStrengthen);
			this.Button ("减小精炼等级", ClickSubRefine);
			GUILayout.EndHorizontal ();
		}

		private void ClickAddStrengthen()
		{
			Bean<ItemMan>.Instance.AddTreasuresStrengthenLevel ();
		}

		private void ClickSubStrengthen()
		{
			Bean<ItemMan>.Instance.SubTreasuresStrengthenLevel ();
		}
		
		private void ClickAddRefine()
		{
			Bean<ItemMan>.Instance.AddTreasuresRefineLevel ();
		}
		
		private void ClickSubRefine()
		{
			Bean<ItemMan>.Instance.SubTreasuresRefineLevel ();
		}
	}
}
