/*
 * Flies one task item icon from a start to an end position over a duration using position and
 * scale tweens, and counts down a lifetime that the owner can read through IsDead.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIMainTownTaskDynamicIcon : MonoBehaviour
{
	public bool IsDead { get {return lifeTime <= 0.0f;} }
	float lifeTime = float.MaxValue; //in second
	void SetLifeTime(float lifeTime_)
	{
		lifeTime = (lifeTime_ > 0.0f ? lifeTime_ : float.MaxValue);
	}
	
	public UISprite itemIcon;
	GameObject go;

	Vector3 startPos;
	Vector3 endPos;
	Vector3 targetScale = new Vector3(0.4f, 0.4f, 0.4f);
	TweenPosition tween;
	TweenScale tweenS;
	public void SetTaskIconFly(string icon, Vector3 _startPos, Vector3 _endPos, float duration)
	{
		tween = null;
		tweenS = null;
		SetLifeTime(duration);		
		if (itemIcon != null)
		{			
			itemIcon.SetSpriteEx(icon);
		}		
		
		gameObject.SetActiveEx(true);
		transform.position = _startPos;

		startPos = _startPos;
		endPos = _endPos;
	}

	public void LateTick(float deltaTime)
	{		
		// Tweens are created on the first tick after SetTaskIconFly, so the lifetime is not
		// reduced on that tick; e.g. a 1.5 s duration gives a 1.5 s move and a 1.48 s shrink to
		// 0.4 scale.
		if (tween == null)
        {
			tween = TweenPosition.Begin(gameObject, lifeTime, endPos, true);
			tween.AddOnFinished(OnFinished);
			tweenS = TweenScale.Begin(gameObject, lifeTime - 0.02f, targetScale);
			tweenS.AddOnFinished(OnTweenScaleFinished);
		}
		else
		{
			lifeTime -= deltaTime;
		}
	}
	
	void OnFinished()
	{
		gameObject.SetActiveEx(false);
		transform.position = startPos;
	}

	void OnTweenScaleFinished()
	{
        transform.localScale = Vector3.one;
        gameObject.SetActive(false);
	}
}

}
