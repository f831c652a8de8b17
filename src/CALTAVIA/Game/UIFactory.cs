using CALTAVIA.Unity;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 挂载至WindowRect的节点
	/// </summary>
	public class UIFactory : MonoBehaviour
	{

	}
}
