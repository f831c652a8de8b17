/*
 * Enables the console host when the last ten watched key presses match the fixed sequence. Each
 * frame with a key-down checks every distinct key and feeds hits into a queue of at most ten
 * entries. A full match clears the queue and triggers. The component disables itself on
 * non-standalone platforms.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class ConsoleSecrteKey : MonoBehaviour
	{
		/// <summary>
		/// Sliding window of the latest presses, capped at the length of Keys.
		/// </summary>
		readonly List<KeyCode> queue = new List<KeyCode>();
		//静态,只读数组
		static readonly KeyCode[] Keys =
		{
			KeyCode.UpArrow,
			KeyCode.UpArrow,
			
			KeyCode.DownArrow,
			KeyCode.DownArrow,
			
			KeyCode.LeftArrow,
			KeyCode.RightArrow,
			KeyCode.LeftArrow,
			KeyCode.RightArrow,
			
			KeyCode.B,
			KeyCode.A
		};

		private HashSet<KeyCode> watch;
		public void Awake()
		{//创建HashSet用来监听
			// The set drops the repeated entries of Keys, so each distinct key is polled once per
			// frame.
			watch = new HashSet<KeyCode>(Keys);  
			if (!PlatformInfo.IsStandalone) enabled = false;
		}
		public void Update()
		{
			if (!Input.anyKeyDown) return;
			var enumerator = watch.GetEnumerator();
			while (enumerator.MoveNext())//循环遍历KeyCode获得Input.GetKeyDown(c)
			{
				var c = enumerator.Current;
				if (Input.GetKeyDown(c))
				{
					OnKeyDown(c);//捕捉到那些按键
				}
			}
		}

		private void OnKeyDown(KeyCode key)
		{
			// At ten entries the oldest is dropped before adding, so the window keeps the latest
			// ten presses.
			if (queue.Count == Keys.Length) queue.RemoveAt(0);
			
			queue.Add(key);

			if (IsQueueMatchKey())
			{
				queue.Clear();
				OnTrigger();
			}

		}

		private bool IsQueueMatchKey()
		{
			// The match must be exact and in order, so any wrong key stays in the window and
			// blocks a match until it is pushed out.
			if (queue.Count != Keys.Length) return false;
			 for (int i = 0; i < Keys.Length; i++)
			 {
				 if (Keys[i] != queue[i]) return false;
			 }
			 return true;

		}

		private void OnTrigger()
		{
			ConsoleHost.instance.enabled = true;
		}
	}
}
