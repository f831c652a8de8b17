/*
 * Supplies an item scriber dialog with one item's config, its colored name, its current main-pack
 * count and a localized description line built from both. The config is looked up once, in the
 * constructor.
 */
namespace CALTAVIA.Game
{
	using System;
	using System.Text;

	public class ConsumeItemScriberContent : DialogContent<GUIDialogItemScriber>, IItemScriberContent
	{
		private const string ItemDescriptionTextTemplate = "ui.item.use.label.description";

		private ConfItem conf;

		public int Count
		{
			get
			{
				if (conf == null)
				{
					return 0;
				}

				// Every read asks ItemMan again, so the value follows the bag contents at the
				// moment of the call.
				return Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, this.conf.id);
			}
		}

		public ConfItem IconData
		{
			get
			{
				return this.conf;
			}
		}

		object IScriberContent.IconData
		{
			get
			{
				return this.IconData;
			}
		}

		public string Name
		{
			get
			{
				if (this.conf == null) return string.Empty;
				return this.conf.NameWithColor;
			}
		}

		public string Text
		{
			get
			{
				var desc = string.Empty;
				if (this.conf != null)
				{
					desc = Locale.L(this.conf.desc1);
				}

				StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
				// A pooled builder may still hold earlier text, so it is cleared first; the string
				// is taken before Dealloc hands the builder back.
				sb.Length = 0;
				sb.AppendFormat(Locale.L(ItemDescriptionTextTemplate), this.Count, desc);
				var txt = sb.ToString();
				ObjectPool<StringBuilder>.Dealloc(sb);
				return txt;
			}
		}

		public ConsumeItemScriberContent(int itemId)
		{
			this.conf = Config.Get<ConfItem>(itemId);
		}
	}
}
