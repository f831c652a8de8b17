/*
 * Implements IStageModelViewSystem without rendering anything. Each character view is a new
 * private EmptyView. Its setters and playback methods do nothing and its queries return fixed
 * answers, so fight logic that drives a character view keeps running. Gadget and dropped-item
 * views are not supported: creating or destroying one throws NotImplementedException. This system
 * therefore fits only fights that never spawn them.
 */
using LootViewInfo = Metadata.ConfFight.LootViewInfo;
using Client;
using Client.Character;
using Client.StageUnits;
using CALTAVIA.Fight;
using Metadata;
using System;
using Unique;
using Unique.StageUnits;


namespace CALTAVIA.Fight
{
	public class EmptyStageUnitViewSystem : IStageModelViewSystem
	{
		public ICharacterView CreateCharacterView( Character character )
		{
			// Each call allocates a new EmptyView, and the character argument is not read.
			return new EmptyView();
		}

		/// <summary>
		/// No state is held per view, so destroying one has nothing to release.
		/// </summary>
		public void DestroyCharacterView( ICharacterView view )
		{
		}

		/// <summary>
		/// Throws on every call, as do the other gadget and dropped-item members below.
		/// </summary>
		public IGadgetView CreateGadgetView( Metadata.GadgetTemplate template, int stateIndex, int unitId, TransformableStageUnit tag, bool setHighlight, bool loadOnCreate )
		{
			throw new NotImplementedException();
		}

		public void DestroyGadgetView( IGadgetView view )
		{
			throw new NotImplementedException();
		}

		public IDroppedItemView CreateDroppedItemView( LootViewInfo info, Client.Character.Hero owner, float scale )
		{
			throw new NotImplementedException();
		}

		public IDroppedItemView CreateDroppedItemView( LootViewInfo info, FFVector3 owner, float scale )
		{
			throw new NotImplementedException();
		}

		public void DestroyDroppedItemView( IDroppedItemView view )
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Every member ignores its arguments and keeps no state, so all instances behave the same.
		/// </summary>
		private class EmptyView : ICharacterView
		{
			public void Init( DataCharacterSkin skin )
			{
			}

			public void ChangeView( DataCharacterSkin skin )
			{
			}

			public void SetName( string name )
			{
			}

			public void SetStageUnit( TransformableStageUnit unit )
			{
			}

			public void Tick( float delta )
			{
			}

			public void SetVisible( bool visible )
			{
			}

			public void SetActive( bool active )
			{
			}

			/// <summary>
			/// Always reports that the current action may be stopped, so callers never wait on an
			/// animation.
			/// </summary>
			public bool CanStopCurrentAction()
			{
				return true;
			}

			public void PlayAnimation( string name, float startTime, float fadeLength, float speed, bool withGFX = true )
			{
			}

			public void StopAnimation()
			{
			}

			public void PlaySpecialAnimation( CharacterSpecialAnimation effect, float time )
			{
			}

			public void StopSpecialAnimation()
			{
			}

			/// <summary>
			/// Reports no action as playing, whatever name is asked for.
			/// </summary>
			public bool IsPlayingAction( string actionName )
			{
				return false;
			}

			public void PlaySFX( string name )
			{
			}

			public void StopSFX()
			{
			}

			public void SetRTPCValue( float val )
			{
			}

			/// <summary>
			/// Unlike the other EmptyView members, effect playback throws, and the exception
			/// message names the method.
			/// </summary>
			public Unique.IGFX PlayGFX( string path, float lifeTime, float disapperTime, string bone, bool force )
			{
				throw new NotImplementedException( "PlayGFX" );
			}

			public void SetLayer( int layer )
			{
			}

			public void ResetLayer()
			{
			}

			public void SetStandAction( string action )
			{
			}

			public void SetMoveActionSpeed( string moveAction, float speed )
			{
			}

			public void StartTransform( Metadata.NPCPresentTemplate present )
			{
			}

			public void StopTransform()
			{
			}

			public void Pause()
			{
			}

			public void Resume()
			{
			}

			public void Enable( CharacterViewFlag flag )
			{
			}

			public void Disable( CharacterViewFlag flag )
			{
			}

			public void SetPosition( FFVector3 p )
			{
			}

			public void TweenMovePosition( FFVector3 pos, float speed )
			{
			}

			public void TweendMoveAnimateTo( FFVector3 p, float speed, CharacterTweenMode mode )
			{
			}


			public void TweenMoveDirection( FFVector3 speed )
			{
			}

			/// <summary>
			/// Returns identity whatever SetRotation or TweenRotation received, because nothing is
			/// stored.
			/// </summary>
			public FFRotation1 GetRotation()
			{
				return FFRotation1.identity;
			}

			public void SetRotation( FFRotation1 dir )
			{
			}

			public void TweenRotation( FFRotation1 dir, float time )
			{
			}

			public void SetScale( float scale )
			{
			}

			public void InitModel( string model , float scale )
			{
			}

			public void SetCollider( float radius, float height )
			{
			}

			public void SetActionTimeScale( float speed )
			{
			}

			public void ChangeFootGfx( GfxEffectType effectType, float size )
			{
			}

			public void Pose( string actionName, float frame )
			{
			}

			/// <summary>
			/// Every bone reads as the origin.
			/// </summary>
			public FFVector3 GetBonePosition( string bone )
			{
				return FFVector3.zero;
			}

			public void Unload()
			{
			}
		}
	}
}
