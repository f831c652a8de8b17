/*
 * Dot of a gift bag progress bar whose Select setter toggles the highlight background.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIChargeGiftBagDotProgressBar : GUIView
	{
		public GameObject	selectBg;
		public GameObject	bg;

		public bool Select
		{
			set
			{
				selectBg.SetActive(value);
			}
		}
	}
}
