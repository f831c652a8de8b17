/*
 * Collects data from each CapturedFrame between start and stop, then writes what it gathered into
 * a StringBuilder.
 */
using System.Text;
using UnityEngine;

namespace CALTAVIA.Unity
{
    public interface IFrameCapturer
    {
        // 开始采集
        void StartCapture();

        // 停止采集
        void StopCapture();

        // 在每帧更新时调用，可用于采集每帧数据
        void Update(CapturedFrame frame);

        // 当启动时或者在DumpLog后调用，用于清空曾采集的数据
        void FrameClear();

        // 输出采集的东西
        void LogCaptured(System.Text.StringBuilder sb, bool verbose);
    }
}
