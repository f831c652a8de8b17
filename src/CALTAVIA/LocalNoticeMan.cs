/*
 * Keeps the timer uids registered for each roll-message type, so that a fired timer can be traced
 * back to the config item that scheduled it. AddNotice replaces any earlier registration for the
 * same type. GetConfByTimeUid uses a uid's position in its list as the index into the type's
 * config items.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class LocalNoticeMan : Bean<LocalNoticeMan> 
	{
		private Dictionary<LocalRollMsgType,List<int>> _map = new Dictionary<LocalRollMsgType, List<int>>();

		public void AddNotice(LocalRollMsgType type,long span,LocalNoticeBase item)
		{
			RemoveNotice (type);
			List<int> l = new List<int> ();
			ConfLocalRollMsg conf = Config.Get_E<LocalRollMsgType, ConfLocalRollMsg>(type, true);
			if (conf != null) 
			{
				int len = conf.items.Length;
				for(int i = 0;i < len;++i)
				{
					ConfLocalRollMsgItem fmt = conf.items[i];
					// Each item fires timeSpan.Seconds before span: span 600 with Seconds 30
					// schedules at 570. Only positive uids are stored.
					int uid = Bean<TimeMan>.Instance.AddRefreshTimeAction(span - fmt.timeSpan.Seconds,item.OnTrigger);
					if(uid > 0)
					{
						l.Add(uid);
					}
				}
				_map.Add(type,l);
			}
		}
			
		public void RemoveNotice(LocalRollMsgType type)
		{
			if (_map.ContainsKey (type)) 
			{
				List<int> l = _map [type];
				int len = l.Count;
				for(int i = 0;i < len;++i)
				{
					Bean<TimeMan>.Instance.RemoveRefreshTimeAction(l[i]);
				}
				l.Clear();
				_map.Remove(type);
			}
		}
			
		public bool GetConfByTimeUid(int timeUid, ref LocalRollMsgType type, out ConfLocalRollMsgItem item)
		{
			item = null;
			Dictionary<LocalRollMsgType,List<int>>.Enumerator etr = _map.GetEnumerator ();
			while(etr.MoveNext())
			{
				List<int> idexs = etr.Current.Value;
				int len = idexs.Count;
				for(int i = 0;i < len;++i)
				{
					if(idexs[i] == timeUid)
					{
						type = etr.Current.Key;
						ConfLocalRollMsg conf = Config.Get_E<LocalRollMsgType,ConfLocalRollMsg>(type, true);
						if(conf != null && conf.items.Length > i)
						{
							item = conf.items[i];
							return true;
						}
						else
						{
							return false;
						}
					}
				}
			}
			return false;
		}
	}
}
