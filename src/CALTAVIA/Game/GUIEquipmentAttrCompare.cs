/*
 * Drives one row of an equipment attribute comparison: a title, the old value, an arrow, the new
 * value and an effect object. Callers fill the labels with text or integers, and they can show or
 * hide the arrow with the new value, and the effect, separately.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;

	using CALTAVIA.Unity;

	/// <summary>
	/// 装备属性对比。
	/// </summary>
	public class GUIEquipmentAttrCompare : GUIView
	{
		public UILabel title;
		public UILabel oldVal;
		public UISprite arrow;
		public UILabel newVal;
		public GameObject effect;

		public void SetTitle(string text)
		{
			this.title.text = text;
		}

		public void SetOldVal(int value)
		{
			this.oldVal.text = value.ToString();
		}

		public void SetOldVal(string txt)
		{
			this.oldVal.text = txt;
		}

		public void SetNewVal(int value)
		{
			this.newVal.text = value.ToString();
		}

		public void SetNewVal(string txt)
		{
			this.newVal.text = txt;
		}

		public void SetArrowAndNewValueVisible(bool value)
		{
			this.arrow.alpha = value ? 1f : 0f;
			this.newVal.alpha = value ? 1f : 0f;
		}

		public void SetEffectActive(bool value)
		{
			this.effect.SetActive(value);
		}
	}
}
