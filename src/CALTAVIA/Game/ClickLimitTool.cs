/*
 * Throttles clicks on UI objects. Each registered GameObject gets a record in one static
 * dictionary holding its action, a minimum interval looked up by button name, and the time of the
 * last accepted click. Clicks go through DoAction, which runs the action only when enough real
 * time has passed; Remove clears the record and the click handler.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class ClickLimitTool
    {
        class ClickedObject
        {
            public GameObject   Object;
            public FFAction     Action;
            public float        Interval;
            public float        LastClickedTime;
            public bool         HasFloatingWarning;
        }

        static private Dictionary<GameObject, ClickedObject> ClickedObjects_ = new Dictionary<GameObject, ClickedObject>();

        static public void Add(GameObject obj, System.Action action, ConfClickLimit.ButtonName button_name = ConfClickLimit.ButtonName.Default, bool has_floating_message = false)
        {
            // A second Add for the same object is ignored, keeping the first action and interval.
            if (ClickedObjects_.ContainsKey(obj))
                return;

            var clickedObj    = new ClickedObject();
            clickedObj.Object = obj;
            clickedObj.Action = new FFAction(action.Invoke);
            clickedObj.Interval = GetInterval(button_name);
            // Starting at zero lets the first click pass once the time since startup reaches the
            // interval.
            clickedObj.LastClickedTime = 0f;
            clickedObj.HasFloatingWarning = has_floating_message;

            ClickedObjects_.Add(obj, clickedObj);

            CALTAVIA.Unity.UIEventUtils.OnClick(obj, () => DoAction(clickedObj));
        }

        static public void Remove(GameObject obj)
        {
            ClickedObject clickedObject = null;
            if (ClickedObjects_.TryGetValue(obj, out clickedObject))
            {
                // Fields are cleared too, so a handler still holding this record finds no action
                // to run.
                clickedObject.Object = null;
                clickedObject.Action = null;

                CALTAVIA.Unity.UIEventUtils.ResetOnClick(obj);

                ClickedObjects_.Remove(obj);
            }
        }

        static private void DoAction(ClickedObject obj)
        {
            // Real time is used, so a scaled or paused game clock does not affect the throttle.
            var timeNow         = Time.realtimeSinceStartup;
            var intervalBetween = timeNow - obj.LastClickedTime;

            // With an interval of 0.125, a click 0.1 seconds after the last accepted one is
            // dropped and does not reset the timer.
            if (intervalBetween >= obj.Interval)
            {
                obj.LastClickedTime = timeNow;

                if(obj.Action != null)
                    obj.Action.Invoke();
            }
            else
            {
                if (obj.HasFloatingWarning)
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.info.levelup.click.too.many.times"));
            }
        }

        static float GetInterval(ConfClickLimit.ButtonName button_name)
        {
            ConfClickLimit[] clickLimitParams = Config.commonconst.click_limit_params;
            int clickLimitParamsLength = clickLimitParams != null ? clickLimitParams.Length : 0;
            for (int i = 0; i < clickLimitParamsLength; ++i)
            {
                var param = clickLimitParams[i];
                if (param.name == button_name)
                    return param.interval;
            }

            // Fallback when no config entry has this name or the list is missing.
            return 0.125f;
        }
    }
}
