/*
 * Keeps a marker over a character each late tick through TransformFollower3D, hides the whole
 * object while that character has disappeared, and shows the inner flag only while the host
 * leader's behavior reports IsMoveToAndNotify.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client.Character;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
public class GUIMainTownTaskDynamicAutoPathFlag : MonoBehaviour
{
	public GameObject flag;	
    private Character target = null;
	private TransformFollower3D follower = new TransformFollower3D();
	
	public void StartFollow(Character target_, Vector3 offset)
	{
		target = target_;
		flag.SetActiveEx(true);		
		follower.Init(transform, Singleton<UnityStageModelViewSystem>.Instance.GetView(target).GetSimpleTransform(), offset);
	}
	
	public void StopFollow()
	{
		follower.Clear();
	}
		
	public void LateTick(float deltaTime)
	{
		if (target != null)
		{
			gameObject.SetActive(!target.IsDisapper());
		}

		if (gameObject.activeSelf)
		{
			follower.LateTick();
			CheckAutoPathState();
		}
	}
	
	void CheckAutoPathState() {
		if (flag != null) {			
			// Without a host leader or its behavior the flag is hidden; the activeSelf checks
			// avoid setting the same state again.
			Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();
			if (hero != null && hero.Behavior != null) {
				bool isOpen = hero.Behavior.IsMoveToAndNotify();
				if (isOpen && !flag.activeSelf) {
					flag.SetActiveEx(true);
				}
				else if (!isOpen && flag.activeSelf){
					flag.SetActiveEx(false);
				}				
			}
			else {
				flag.SetActiveEx(false);
			}
		}
	}
}

}
