/*
 * Holds the shared contracts and enums for the behaviour, actor, effect, pooling and tick systems.
 * Actions flow as an ActionDescriptor paired with a BehaviourContext, either through
 * IActor.DoAction or IBehaviourManager.DoAction, and ActionData bundles the same pair.
 * IBehaviourManager and IPoolItem extend IDisposable, the manager through ITickable, so their
 * implementers must also dispose. Several enums give explicit values, including aliases that share
 * a number.
 */
namespace Unique
{
	using System.Collections.Generic;
	
	/// <summary>
	/// Holds the same two arguments that IActor.DoAction and IBehaviourManager.DoAction take.
	/// </summary>
	public struct ActionData
	{
		public Metadata.ActionDescriptor desp;
		public BehaviourContext context; 
	}
	
	public struct AxisAlignRectangle2D : MathUtility.IShape2D
	{
		public CALTAVIA.FFVector2 center;	//矩形中心
		public CALTAVIA.FFVector2 dir;	//矩形方向（缩放 + 旋转）
		public CALTAVIA.FFVector2 halfSize; //半边长
	}
	
	public enum BeeReaderMode
	{
		None,
		UseFilter
	}
	
	/// <summary>
	/// The values are Executing 0, Finish 1 and ERROR_Transition -1, so a negative value signals an
	/// error.
	/// </summary>
	public enum BevRunningStatus
	{
		Executing,	//正在执行  或者  没找到合适的分支来执行
		Finish,		//执行完了
		ERROR_Transition = -1,	//Condition引用的Transition不合法
	}
	
	/// <summary>
	/// Custom events are numbered from Custom = 128, which makes GadgetStateChangedEvent 129 and
	/// CastSkillEvent 130; values 1 and 2 have no member.
	/// </summary>
	public enum EditableEvent
	{
		None = 0,
		StageUnitCreated = 3,
		StageUnitDestroy = 4,
		
		Custom = 128,
		GadgetStateChangedEvent	= Unique.EditableEvent.Custom + 1,
		CastSkillEvent	= Unique.EditableEvent.Custom + 2
	}
	
	public enum EventGroup
	{
		System,	//来自系统的事件
		DetailedAction,	//离散化之后的Action事件
		Action,	// Action事件
	}
	
	public interface IActor
	{
		Metadata.ObjectData GetObjectData();
		void DoAction(Metadata.ActionDescriptor desc, BehaviourContext context);
	}
	
	public interface IActorFinder
	{
		IActor GetActor(Metadata.ObjectData data);
	}
	
	/// <summary>
	/// Through ITickable, implementers must also provide Tick and Dispose.
	/// </summary>
	public interface IBehaviourManager : ITickable
	{
		void StopAllAction(bool interruptCurrentAction = false);
		void DoAction(Metadata.ActionDescriptor desc, BehaviourContext context);
		bool HasRunningAction();
		Unique.StageUnits.StageUnit owner { get; }
	}
	
	internal interface ICheckDisposable : System.IDisposable
	{
		bool IsDisposable();
	}
	
	public interface IGFX 
	{
		bool IsDisapper();
		bool IsPlaying();
		void Disapper();
		void Play();
		void Stop();
		void Clear();
		void Destroy();
		void Pause();
		void Resume();
		void SetLifeTime( float time );
		void SetDisapperTime( float time );
		void SetScale( float getActorRadius );
		void SetResourceGameObjectActive( bool active );
		void SetPosition( CALTAVIA.FFVector3 pos );
		void SetRotation( CALTAVIA.FFQuaternion r );
	}
	
	public interface IGFXSystem
	{
		IGFX CreateGFX( string path,CALTAVIA.FFVector3 scale, float lifeTime, float disappearTime, ResourceGameObjectTag tag );
		void Destroy(IGFX gfx);
		void ShowGFX( CALTAVIA.GfxEffectType effect, CALTAVIA.FFVector3 pos, CALTAVIA.FFRotation1 rot, bool restart );
		void HideGFX( CALTAVIA.GfxEffectType effect );
		CALTAVIA.Fight.ISubCasterGfx CreateSubCasterGFX();
	}
	
	public interface IPool
	{
		IPoolItem SpawnItem();
		void RecycleItem( IPoolItem item );
	}

	public interface IPoolItem : System.IDisposable
	{
		void OnPreRecycle();
	}
	
 	public interface ITickable: System.IDisposable
	{
		void Tick( float deltaTime );
	}
	
	public interface ITransformObject
	{
		CALTAVIA.FFVector3 GetPosition();
		CALTAVIA.FFRotation1 GetRotation();
		bool GetActive();
		bool IsDestroyed{ get; }
	}
	
	/// <summary>
	/// Numbering starts at 1, so default(ParallelFinishCondition), which is 0, matches no member.
	/// </summary>
	public enum ParallelFinishCondition
	{
		Or = 1,		// 只要有一个子节点完成
		And = 2,	//	只有全部子节点完成
		Never = 3,	//	不完成
	}
		
	public struct Polygen2D : MathUtility.IShape2D
	{
		public CALTAVIA.FFVector2 center;	//多边形中心
		public CALTAVIA.FFVector2 dir;	//多边形方向（缩放 + 旋转）
		public List<CALTAVIA.FFVector2> vertex;	// 顶点
	}
	
	/// <summary>
	/// Because four names share the value 0, a switch can use only one of them as a case label, and
	/// that case also catches the other three.
	/// </summary>
	public enum ResourceGameObjectTag
	{
	    Unkonwn,
	    Scene,
	    HostPlayer,
        Player,
	    BOSS,
	    NPC,
	    Gadget,
	    UI,
	    Anim,
        Editor,

	    // Names the callers use for "no particular tag": the same value as Unkonwn.
	    Default = Unkonwn,
	    INVALID = Unkonwn,
	    GameObjectTagNone = Unkonwn,
	}
	
	public enum SystemEvent
	{
		Destroy,
	}
	
	/// <summary>
	/// Numbering starts at 1, so the default value 0 is none of these states.
	/// </summary>
	public enum TerminalNodeStaus
	{
		Ready = 1,
		Running = 2, // executing
		Finish = 3	// has execute, resault is success;
	}

	/// <summary>
	/// The members number from X = 0 to S = 9, so Count is 10; it is declared before the aliases,
	/// which therefore do not change it.
	/// </summary>
	public enum VirtualJoystickKey
	{
		X,
		A,
		B,
		C,
		D,
		E,
		U1,
		U2,
		U3,
		
		S,
		
		Count,

		// The hero-switch keys (keyboard 1..3 and the hero portraits) are U1..U3, read as
		// F1 + slot and UIKeyButton1 + slot.
		F1 = U1,
		UIKeyButton1 = U1,
	}
	
}
