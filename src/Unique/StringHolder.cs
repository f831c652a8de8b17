/*
 * A Unity component that only exposes a serialized array of strings.
 */
using UnityEngine;

namespace Unique
{
	public class StringHolder : MonoBehaviour
	{
		public string[] content; 
	}
}
