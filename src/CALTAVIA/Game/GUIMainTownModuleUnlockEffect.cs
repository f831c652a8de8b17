/*
 * Counts down the lifetime of one placed unlock effect; its owner ticks it each frame and pools it
 * once IsDead is true, and a non-positive duration means it never dies.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
public class GUIMainTownModuleUnlockEffect : MonoBehaviour
{
	public bool IsDead { get {return lifeTime <= 0.0f;} }
	public GameObject root;
	float lifeTime = float.MaxValue; //in second
	
	void SetLifeTime(float lifeTime_)
	{
		lifeTime = (lifeTime_ > 0.0f ? lifeTime_ : float.MaxValue);
	}
	
	public void SetInfo(Vector3 playPos, float duration)
	{
		SetLifeTime(duration);
		transform.position = playPos;
        root.SetActiveEx(true);		
	}

	public void LateTick(float deltaTime)
	{		
		lifeTime -= deltaTime;
	}
}

}
