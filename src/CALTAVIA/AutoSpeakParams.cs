/*
 * Pooled holder for an auto-speak template, an optional UI listener and an optional talker. Create
 * takes an instance from the shared pool and fills it, Dispose returns it to the pool, and
 * OnPreRecycle clears all three references.
 */
using Client.Character;
using CALTAVIA.Unity;
using Metadata;
using System;
using Unique;

namespace CALTAVIA
{
	public class AutoSpeakParams : IPoolItem, IDisposable
	{
		public TalkingNPCAutoSpeakTemplate autoSpeakTem;
		public UINodeEventListener listener;
		public Character talker;

		private static readonly Pool<AutoSpeakParams> _pool = new Pool<AutoSpeakParams>(() => new AutoSpeakParams());

		public static AutoSpeakParams Create(TalkingNPCAutoSpeakTemplate autoSpeak, UINodeEventListener listener = null,Character talker = null)
		{
			var obj = _pool.Spawn();
			obj.autoSpeakTem = autoSpeak;
			obj.listener = listener;
			obj.talker = talker;
			return obj;
		}

		public void OnPreRecycle()
		{
			this.autoSpeakTem = null;
			this.listener = null;
            this.talker = null;
        }

		public void Dispose()
		{
			_pool.Recycle(this);
		}
	}
}
