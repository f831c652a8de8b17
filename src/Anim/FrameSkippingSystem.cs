namespace Anim
{
    /// <summary>
    /// Flags that sort the cutscene controllers for AnimManager.GetPlayingControllers; Status.Finished
    /// asks for the controllers that have finished.
    /// </summary>
    public static class FrameSkippingSystem
    {
        public static class ControllerFlag
        {
            public enum Status
            {
                Finished,
            }
        }
    }
}
