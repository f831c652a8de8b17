/*
 * A Unity component exposing forty public float fields, d01 through d40, with no behavior of its
 * own.
 */
using UnityEngine;

namespace Unique
{
	public class MBFaceAnimation : MonoBehaviour
	{
		public float d01, d02, d03, d04, d05, d06, d07, d08, d09, d10;
		public float d11, d12, d13, d14, d15, d16, d17, d18, d19, d20;
		public float d21, d22, d23, d24, d25, d26, d27, d28, d29, d30;
		public float d31, d32, d33, d34, d35, d36, d37, d38, d39, d40;
	}
}
