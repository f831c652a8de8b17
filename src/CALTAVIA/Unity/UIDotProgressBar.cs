/*
 * A slider whose steps show as dots. SetSteps sets the step count, sizes the background and the
 * optional tiled image from the thumb's width, then refreshes the slider.
 */
using UnityEngine;

namespace CALTAVIA.Unity{
	public class UIDotProgressBar : UISlider
	{
		public UISprite backgroundImage;
		
		protected override void OnStart()
		{
			// Makes sure a background widget exists before the base start runs.
			backgroundWidget = base.GetComponent<UIWidget>();
			if (backgroundWidget == null) {
				backgroundWidget = base.gameObject.AddComponent<UIWidget>();
			}
			base.OnStart();
			SetSteps(0);
		}
        
        public void SetSteps(int steps){
			numberOfSteps = steps;
			
			if (thumb != null)
			{
				UIWidget thumbWidget = thumb.GetComponent<UIWidget>();
				if (thumbWidget != null)
				{
					if (backgroundWidget != null)
						backgroundWidget.width = thumbWidget.width * System.Math.Max(0, steps - 1) ;
				
					if (backgroundImage != null)
					{
						backgroundImage.type = UIBasicSprite.Type.Tiled;
						// Covers all dots: 5 × 20 = 100.
						backgroundImage.width = thumbWidget.width * steps;
					}
				}
			}
			ForceUpdate();
        }
    }

}
