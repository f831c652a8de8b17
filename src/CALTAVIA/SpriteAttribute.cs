/*
 * Validates sprite references against atlas data in ValidateUtils. References are given as
 * "atlas/sprite", or as bare sprite names when specificAtlas is set. Find walks the same values,
 * but removes each referenced sprite from that cached data instead of judging it.
 */
using UnityEngine;
using System;

namespace CALTAVIA{
    public class SpriteAttribute : ResValidateAttribute
    {
		public bool ignorEmpty=false;
		/// <summary>
		/// When empty, each value must hold exactly one '/' separating atlas and sprite.
		/// </summary>
		public string specificAtlas = "";

        private object lastKey;

        public override string LastErrorStr()
        {
            if (!(lastKey is string))
            {
                return "必须是字符串";
            }
            return string.Format("找不到 Sprite " + lastKey);
        }
        public override bool Validate(object value, string path)
        {
            return ValidateUtils.CheckElements(value, ValidateElem);
        }
		public void Find(object value, string path){
			ValidateUtils.CheckElements(value, FindElement);
		}
		/// <summary>
		/// Example: "common/btn_ok" splits into two parts and is checked with SpriteExist("common",
		/// "btn_ok"), while "a/b/c" has three parts and fails. Non-strings fail, and null passes
		/// only when ignorEmpty is set.
		/// </summary>
		public bool ValidateElem(object value)
        {
            lastKey = value;
            if (value == null)
                return ignorEmpty;
            if (!(value is string))
			{
				return false;
			}
			var key = (string)value;
			if (ignorEmpty && string.IsNullOrEmpty(key))
				return true;
			if (string.IsNullOrEmpty(specificAtlas))
            {
                var split = key.Split('/');
                if (split.Length != 2)
                {
                    return false;
                }
                return ValidateUtils.SpriteExist(split[0], split[1]);
            }
            else
            {

                return ValidateUtils.SpriteExist(specificAtlas, key);
            }
        }
		/// <summary>
		/// Always returns true, so CheckElements visits every element.
		/// </summary>
		public bool FindElement(object value)
		{
			lastKey = value;
			if (!(value is string))
			{
				return true;
			}
			var key = (string)value;
			if (ignorEmpty && string.IsNullOrEmpty(key))
				return true;
			if (string.IsNullOrEmpty(specificAtlas))
			{
				var split = key.Split('/');
				if (split.Length != 2)
				{
					return true;
				}
				// Builds atlasDict lazily when it is missing, as SpriteExist does.
				ValidateUtils.RemoveSpriteIfExist(split[0], split[1]);
			}
			else
			{
				ValidateUtils.RemoveSpriteIfExist(specificAtlas, key);
			}
			return true;
		}
    }
}
