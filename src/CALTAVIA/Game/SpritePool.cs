/*
 * Keeps a stack of free SpriteObjects so UI sprites can be reused. Alloc pops one, growing the
 * stack through Expand when it is empty. Dealloc resets the sprite, parks its node inactive under
 * SpritePoolRoot and pushes it back. DestroyAllSprites destroys only what is free.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System.Collections.Generic;
	using UnityEngine;

	public class SpritePool
	{
		private static SpritePool Instance_;
		public static SpritePool Instance
		{
			get
			{
				if (Instance_ == null) Instance_ = new SpritePool();
				return Instance_;
			}
		}

		static Transform SpritePoolRoot_ = null;
		Transform SpritePoolRoot
		{
			get
			{
				return SpritePoolRoot_;
			}
		}

		private Stack<SpriteObject> FreeUISprite_ = new Stack<SpriteObject>();

		private int ExpansionCount_ = 1;
		private int MaxUsageCount_ = 0;
		private int UsingCount_ = 0;

		public int GetFreeCount()
		{
			return this.FreeUISprite_.Count;
		}

		/// <summary>
		/// 分配 SpriteObject
		/// </summary>
		/// <returns></returns>
		public SpriteObject Alloc()
		{
			SpriteObject so = this.Pop();
			return so;
		}

		/// <summary>
		/// 回收 SpriteObject
		/// </summary>
		/// <param name="obj"></param>
		public void Dealloc(SpriteObject obj)
		{
			this.Push(obj);
		}

		public void DestroySprite(SpriteObject obj)
		{
			if (obj == null) return;
			--this.UsingCount_;
			GameObjectUtil.Destroy(obj.Node);
			obj.DestroySprite();
		}

		public void DestroyAllSprites()
		{
			// Objects currently handed out are not on the stack, so they survive this loop.
			while(this.GetFreeCount() > 0)
			{
				var so = this._PopSpriteObject();
				DestroySprite(so);
			}
		}

		private SpriteObject Pop()
		{
			if (this.GetFreeCount() <= 0) this.Expand(this.ExpansionCount_);
			// Expansion can still leave the stack empty, for example if Create returned null,
			// which Push skips; then null is returned.
			if (this.GetFreeCount() <= 0)
			{
				LogMan.Error("没有足够空间分配 SpriteObject 啦~");
				return null;
			}
			// The node is still inactive from Push, so the caller must activate it.
			var obj = this._PopSpriteObject();
			return obj;
		}

		private SpriteObject _PopSpriteObject()
		{
			return this.FreeUISprite_.Pop();
		}

		private void Expand(int expansion_count)
		{
			// The next expansion grows by an eighth, rounded down: 16 gives 18, while 1 gives 1 +
			// 0 = 1.
			this.ExpansionCount_ = expansion_count + (expansion_count >> 3);
			this.UsingCount_ += expansion_count;

			for (int i = 0; i < expansion_count; i++)
			{
				this.Push(SpriteObject.Create());
			}
		}

		private void Push(SpriteObject obj)
		{
			if (obj != null)
			{
				// Clears the atlas so the next Alloc starts from an empty sprite.
				obj.ResetSprite();
				obj.Node.SetParentExAndResetLocal(this.SpritePoolRoot);
				obj.Node.SetActiveEx(false);
				this._PushSpriteObject(obj);
			}
		}

		private void _PushSpriteObject(SpriteObject obj)
		{
			this.FreeUISprite_.Push(obj);
		}
	}
}
