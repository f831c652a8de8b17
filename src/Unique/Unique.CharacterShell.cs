/*
 * A Unity component exposing two GameObject references, shell and extraGFX.
 */
using UnityEngine;

namespace Unique
{
	public class CharacterShell : MonoBehaviour
	{
		public GameObject shell;
		public GameObject extraGFX;
	}
}
