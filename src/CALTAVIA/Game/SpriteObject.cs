/*
 * Pairs a UI sprite with its GameObject and creates new pairs by cloning one shared template node.
 * Reading Node on an empty instance clones the template and adopts the clone's node and sprite.
 * SetSprite, ResetSprite and DestroySprite then act on that sprite.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using UnityEngine;

	/// <summary>
	/// 用于实现显示动态图集时的解除绑定
	/// </summary>
	public class SpriteObject
	{
		public SpriteType Type;

		private UIBasicSprite Sprite_;
		public UIBasicSprite Sprite
		{
			get
			{
				return this.Sprite_;
			}

			protected set
			{
				this.Sprite_ = value;
			}
		}

		protected GameObject Node_;
		public GameObject Node
		{
			get
			{
				// While App.IsExiting is true no node is created, and null may be returned.
				if (!App.IsExiting) if (this.Node_ == null)
				{
						SpriteObject create_res = Create();
						// Only the clone's node and sprite are kept; the temporary SpriteObject is
						// dropped.
						Node_ = create_res.Node_;
						Sprite = create_res.Sprite;
					}
				return this.Node_;
			}
			protected set
			{
				this.Node_ = value;
			}
		}

		private static SpriteObject TemplateUISprite_;
		private static SpriteObject TemplateUISprite
		{
			get
			{
				if(TemplateUISprite_ == null)
				{
					GameObject node = new GameObject("SpriteObjectTemplate");
					UISprite sprite = node.AddComponent<UISprite>();
					node.layer = LayerMask.NameToLayer("UI");
					SpriteObject so = new SpriteObject();
					// The template is detached to the scene root, built once and shared by every
					// Create call.
					node.SetParentExAndResetLocal((Transform)null);
					so.Node = node;
					so.Sprite = sprite;
					TemplateUISprite_ = so;
				}
				return TemplateUISprite_;
			}
		}

		public void SetSprite(string path)
		{
			// Sprite must be a non-null UISprite: the cast throws for any other UIBasicSprite, and
			// a null sprite throws on use.
			UISprite sprite = (UISprite)this.Sprite;
			sprite.SetSpriteEx(path);
		}

		public void ResetSprite()
		{
			UISprite sprite = (UISprite)this.Sprite;
			sprite.atlas = null;
		}

		public void DestroySprite()
		{
			ResetSprite();
			Sprite = null;
		}

		protected SpriteObject Clone()
		{
			// Uses the field, not Node, so cloning never triggers lazy creation.
			var clone_so = GameObject.Instantiate(Node_);
			UISprite sprite = clone_so != null ? clone_so.GetComponent<UISprite>() : null;
			SpriteObject so = new SpriteObject();
			so.Node = clone_so;
			so.Sprite = sprite;
			return so;
		}

		public static SpriteObject Create()
		{
			SpriteObject so = TemplateUISprite.Clone();
			return so;
		}
	}
}
