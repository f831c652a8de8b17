/*
 * Shows the local, server and game clocks plus server uptime, and lets the user set a debug time
 * scale and a target frame rate. Each setting has a text field with preset buttons. Speed is
 * stored as a percentage, with 100 as normal, and is turned into a scale factor every frame. The
 * frame rate is written to Application.targetFrameRate only when it differs from the current
 * value.
 */
using CALTAVIA.Game;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class ConsolePageTime : ConsolePage
    {
        private int speed = 100;
        private int setFps = 30;
        public ConsolePageTime() : base("time")
        {

        }

        public override void OnGUI()
        {

            GUILayout.Label("Local Time " + System.DateTime.Now.ToString ("yyyy MM dd HH:mm:ss"));
            GUILayout.Label("Server Time " + Bean<TimeMan>.Instance.CurrentServerTime("yyyy MM dd HH:mm:ss"));
            GUILayout.Label("Game Time " + Time.time.ToString("F3"));
            // The open-time rows appear only once DataRun, its server and its connected record all
            // exist. Uptime is TimeMan's Now minus bornTime, read as seconds.
            if (Singleton<DataRun>.Instance != null && Singleton<DataRun>.Instance.server != null &&
                Singleton<DataRun>.Instance.server.connected != null)
            {
                System.DateTime serverStartDate =
                    TimeUtil.CTimeToDate(Singleton<DataRun>.Instance.server.connected.bornTime);
                GUILayout.Label("Server Open Time " + serverStartDate.ToString ("yyyy MM dd HH:mm:ss"));
                System.TimeSpan timeSpan =
                    System.TimeSpan.FromSeconds(Bean<TimeMan>.Instance.Now -
                                                Singleton<DataRun>.Instance.server.connected.bornTime);
                GUILayout.Label("Open Server Timespan :" + timeSpan.ToString());
            }
            // temp stays -1 unless a preset callback has set it by the time the returned text is
            // parsed. A preset wins over typed text: typing 500 and pressing Fast gives 200.
            int temp = -1;
            int future;
            if (
                int.TryParse(DrawBtnWithInput(
            speed.ToString(),
            "Speed(0~10000)", new Cmd[]
            {
                new Cmd("Fast", () =>
                {
                    temp = 200;
                })
                , new Cmd("Normal", () =>
                {
                    temp = 100;
                })
                , new Cmd("Slow", () =>
                {
                    temp = 40;
                })
                , new Cmd("VerySlow", () =>
                {
                    temp = 10;
                })
                , new Cmd("Stop", () =>
                {
                    temp = 0;
                })
            }), out future))
            {
                // A negative typed speed is ignored. Text that doesn't parse keeps the old speed
                // unless a preset was pressed.
                if (temp >= 0)
                    speed = temp;
                else if (future >= 0)
                    speed = future;
            }
            else
            {
                if (temp >= 0)
                    speed = temp;
            }

            if (speed != -1)
            {
                // Percent becomes a factor here: 40 gives 0.4 and 0 stops time.
                Singleton<UnityTimeScaleSystem>.Instance.SetDebugTimeScale(speed/ 100.0f);
            }

            // temp is reset so a speed preset from above isn't taken as an fps preset.
            temp = -1;
            if (
                int.TryParse(DrawBtnWithInput(
                    setFps.ToString(),
                    "Fps", new Cmd[]
                    {
                        new Cmd("Fast", () =>
                        {
                            temp = 60;
                        })
                        , new Cmd("Normal", () =>
                        {
                            temp = 30;
                        })
                        , new Cmd("Slow", () =>
                        {
                            temp = 10;
                        })
                        , new Cmd("VerySlow", () =>
                        {
                            temp = 2;
                        })
                    }), out future))
            {
                // The frame rate must be at least 1, so typing 0 or a negative number keeps the
                // previous rate.
                if (temp >= 1)
                    setFps = temp;
                else if (future >= 1)
                    setFps = future;
            }
            else
            {
                if (temp >= 1)
                    setFps = temp;
            }

            if (Application.targetFrameRate != setFps)
            {
                Application.targetFrameRate = setFps;
            }

        }

    }
}
