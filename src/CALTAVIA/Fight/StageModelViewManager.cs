/*
 * A singleton facade that forwards creation and destruction of character, gadget and dropped-item
 * views to the IStageModelViewSystem given to Setup. Setup must run first, because every method
 * dereferences the stored system. With EmptyStageUnitViewSystem installed, character views are
 * inert and gadget or dropped-item calls throw.
 */
using LootViewInfo = Metadata.ConfFight.LootViewInfo;
using Client;
using Client.StageUnits;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
	public class StageModelViewManager : Singleton<StageModelViewManager>
	{
		private IStageModelViewSystem system;

		public void Setup( IStageModelViewSystem system )
		{
			this.system = system;
		}

		public ICharacterView CreateCharacterView( Client.Character.Character character )
		{
			return system.CreateCharacterView( character );
		}

		public void DestroyCharacterView( ICharacterView view )
		{
			system.DestroyCharacterView( view );
		}

		/// <summary>
		/// 创建Gadget的表现系统
		/// </summary>
		public IGadgetView CreateGadgetView( Metadata.GadgetTemplate template, int stateIndex, int unitId, TransformableStageUnit tag, bool setHighlight, bool loadOnCreate )
		{
			return system.CreateGadgetView( template, stateIndex, unitId, tag, setHighlight, loadOnCreate );
		}
				
		/// <summary>
		/// 销毁Gadget的表现系统
		/// </summary>
		public void DestroyGadgetView( IGadgetView view )
		{
			system.DestroyGadgetView( view );
		}

		/// <summary>
		/// Two overloads place a dropped item either from a hero owner or from a plain position;
		/// both pass their arguments through unchanged.
		/// </summary>
		public IDroppedItemView CreateDroppedItemView( LootViewInfo info, Client.Character.Hero owner, float scale )
		{
			return system.CreateDroppedItemView( info, owner, scale );
		}

		public IDroppedItemView CreateDroppedItemView( LootViewInfo info, FFVector3 owner, float scale )
		{
			return system.CreateDroppedItemView( info, owner, scale );
		}

		public void DestroyDroppedItemView( IDroppedItemView view )
		{
			system.DestroyDroppedItemView( view );
		}
	}
}
