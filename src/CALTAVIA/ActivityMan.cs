namespace CALTAVIA
{
	public class ActivityMan : Bean<ActivityMan>
	{
		public FFAction OnActivityChanged = null;

		public void RefreshOrUpdateTaskFinishValue(ObjectiveConditionType objType ,int id , int count )
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "RefreshOrUpdateFinishValue", (int)objType, id,count);
		}

		public void BroadCastChangeEventInWelfare()
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "BroadCastChangeEvent");
		}

		public bool CheckDataTaskItemFinishValueChange(ObjectiveConditionType targetType, int key, int value, int oldValue, out int newValue)
		{
			return Bean<TaskMan>.Instance.CheckDataTaskItemFinishValueChange(targetType, key, value, oldValue, out newValue);
		}

		public string FormatActivityProgressDescription(ObjectiveConditionType finishType, int key, int value, int nowValue)
		{
			return TaskTool.FormatTaskProgressDescription(finishType, key, value, nowValue);
		}

		public bool IsActivityOpened(ActivityType type)
		{
			return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ActivityMan","IsActivityOpened",(int)type);
		}

		public bool IsActivityOpenedById(int activityId)
		{
			return Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ActivityMan", "IsActivityOpenedById", activityId);
		}

		public void BroadCastChangeEvent()
		{
			if(OnActivityChanged != null)
				OnActivityChanged();
		}

		public bool OpenAndroidMarket()
		{
			bool result = false;
#if UNITY_ANDROID
			if (AndroidCaller.IsImplemented && !string.IsNullOrEmpty(AppConfig.functionswitchconst.package_name) && !string.IsNullOrEmpty(AppConfig.functionswitchconst.market_name))
            {
				result = AndroidCaller.Call<bool>("openMarket",AppConfig.functionswitchconst.package_name ,AppConfig.functionswitchconst.market_name);
			}

			if (!result && !string.IsNullOrEmpty(AppConfig.functionswitchconst.jump_to_googleplay_url))
			{
                Singleton<VirtualUIMan>.Instance.OpenUrl(AppConfig.functionswitchconst.jump_to_googleplay_url);
                result = true;
			}
#endif 
			return result;
		}

        public bool OpenAppstore()
        {
            return false;
        }

		public void OnApplicationFocus(bool focus)
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ActivityMan", "OnApplicationFocus" ,focus);
		}

		public void OnChangeNPCIDChanged()
		{
			Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ActivityMan", "OnChangeNPCIDChanged");
		}
	}

}
