using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class UISceneModelSituationEqualityComparer : Singleton<UISceneModelSituationEqualityComparer>,IEqualityComparer<UISceneModelSituation>
{
	public bool Equals(UISceneModelSituation x, UISceneModelSituation y)
	{
		return x == y;
	}
	
	public int GetHashCode(UISceneModelSituation obj)
	{
		// The hash is the UISceneModelSituation integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
