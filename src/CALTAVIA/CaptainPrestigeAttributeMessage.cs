/*
 * Supplies troop-wide bonuses from captain prestige for one hero element, counted only once the
 * captain module is unlocked. New overwrites the element on an instance returned by
 * AttributeMessage.ReUse, or constructs a fresh one when none is returned. FillCurrentAttributes
 * then adds the prestige attribute packs for that element's current level.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class CaptainPrestigeAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members

		private CaptainPrestigeAttributeMessage(HeroElement element) : base(AttributeSource.CaptainPrestige)
		{
			this.PrestigeElement = (int)element;
		}

		public int PrestigeElement { get; set; }

		/// <summary>
		/// Reports the element as its integer value, so an element stored as 2 yields 2.
		/// </summary>
		public override long Extra {
			get { return (long)(this.PrestigeElement); }
		}
		#endregion

		#region Methods

		public static CaptainPrestigeAttributeMessage New(HeroElement element)
		{
			var instance = AttributeMessage.ReUse<CaptainPrestigeAttributeMessage>();
			if (instance != null)
			{
				instance.PrestigeElement = (int)element;
			}
			else
			{
				instance = new CaptainPrestigeAttributeMessage(element);
			}

			return instance;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
		    // With the module locked the map is left unchanged.
		    if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN))
		    {
		        return;
		    }

			int level = Bean<RoleMan>.Instance.GetPrestigeLevel((HeroElement)this.PrestigeElement);
			// Packs are requested for this element from 0 to its current prestige level, and the
			// temporary list is disposed once its attributes are added.
			TempList<ConfCommonAttrSetPack> tempList = CaptainTool.HeroElementPrestigeAttrsTempList((HeroElement)this.PrestigeElement, 0, level);
			AddAttributes(map, tempList);
			tempList.Dispose ();
		}

		#endregion
	}
}
