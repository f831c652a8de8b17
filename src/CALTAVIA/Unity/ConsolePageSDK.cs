/*
 * Draws a debug console page whose IMGUI controls call the SDK for payment, logout, forum display
 * and language switching, and push typed values into RoleMan and RemotePlayerTool. OnGUI rebuilds
 * the whole layout on every call, so the values being edited live in private fields that carry
 * them from frame to frame. GUILayout.Button returns true only for the click event, so each of
 * those actions runs once per click.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsolePageSDK : ConsolePage
	{
		/// <summary>
		/// The amount is kept as raw text so partial input survives between frames; it is parsed
		/// only when Pay is pressed.
		/// </summary>
		private string rmb = "";
		private int spirit = 0;
		private int stamina = 0;
		private int serverId = 10001;
		/// <summary>
		/// These values are pre-filled into the player-info lookup fields and can be edited at
		/// runtime.
		/// </summary>
		private long roleId = 123262691787763712L;
		public ConsolePageSDK() : base ("SDK")
		{

		}

		public override void OnGUI()
		{
			GUILayout.BeginVertical ("box");
			rmb = GUILayout.TextField( rmb, GUILayout.Width(100));

			if (GUILayout.Button ("Pay")) {
				float tmp = 0;
				// Text that isn't a number is ignored without feedback; for example, "6.5" pays
				// 6.5, while "abc" does nothing.
				if (float.TryParse(rmb, out tmp)) {
					Bean<CALTAVIA.Unity.SDKMan>.Instance.PayCash(tmp, 1, 1, "钻石", "一大堆钻石" , "PAY_GOOGLE");
				}
			}
			if (GUILayout.Button ("Logout")) 
			{
				Bean<CALTAVIA.Unity.SDKMan>.Instance.Logout();
			}

			if (GUILayout.Button("ShowBBS"))
			{
				// ShowBBS is forwarded only when IsOasis reports true; otherwise the click has no
				// effect.
				if (Bean<SDKMan>.Instance.IsOasis())
				{
					Bean<CALTAVIA.Unity.SDKMan>.Instance.ShowBBS();
				}
			}

            using (new GUILayout.HorizontalScope ()) 
            {
                this.Button ("切换到中文", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("zhcn");
                });

                this.Button ("切换到新加坡中文", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("zhsg");
                });

                this.Button ("切换到马来英文", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("ensg");
                });

                this.Button ("切换到印尼英语", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("enin");
                });

                this.Button ("切换到印尼语", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("indo");
                });

                this.Button ("切换到越南语", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("viet");
                });

                this.Button ("切换到泰语", () => {
                    Bean<SDKMan>.Instance.ChangeLanguage("thai");
                });
            }

			GUILayout.BeginHorizontal ();
			spirit = this.IntField ("spirit", spirit);
			this.Button ("Set", () => {
				// The new value is sent together with the current time from TimeMan.
				Bean<RoleMan>.Instance.SetSpirit(spirit, Bean<TimeMan>.Instance.Now);
			});
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			stamina = this.IntField ("stamina", stamina);
			this.Button ("Set", () => {
				Bean<RoleMan>.Instance.SetStamina(stamina, Bean<TimeMan>.Instance.Now);
			});
			GUILayout.EndHorizontal ();

			GUILayout.BeginHorizontal ();
			serverId = this.IntField ("serverId", serverId);
			roleId = this.LongField ("roleId", roleId);
			this.Button("获得玩家信息", ()=>{
				CALTAVIA.Game.RemotePlayerTool.ShowInfo(roleId, serverId, CmdID.CmdSimplePlayerInfo);
			});
			GUILayout.EndHorizontal ();
				
			GUILayout.EndVertical ();
		}
	}
}
