/*
 * The view side of a gadget. It covers position, rotation and scale in FF types, loading and
 * unloading a model file, visibility with a lock and its release, highlight, a per-frame Tick,
 * distance-based audio, and switching the shown state.
 */
using UnityEngine;
using Unique;
using CALTAVIA;

namespace Client.StageUnits
{
	public interface IGadgetView
	{
		#region transform
		FFVector3 GetPosition();
		FFRotation1 GetRotation();
		FFVector3 GetForward();
		ITransformObject BAD_GetTransfromObject();
		bool GetActive();
		void Reload();
		void Unload();
		void Load(string file, FFVector3 offsetScale, bool cloneMaterial);
		void SetRotation(FFRotation1 rotation);
		bool IsDestroyed();
		void SetPosition(FFVector3 pos);
		void SetScale(FFVector3 scale);
		void Destroy();
		void SetName(string name);
		void SetHightlight(bool enable, bool isImmediate = false);
		void SetVisible(bool enable);
		void LockVisible(bool visible, bool afterLockVisible);
		void ReleaseLockVisible();

		#endregion
		void Tick();
		void UpdateAudio(float distance);
		/// <summary>
		/// This takes a state index, while IGadgetState.ChangeState takes a state id.
		/// </summary>
		void ChangeToState(int targetIndex);
	}
}
