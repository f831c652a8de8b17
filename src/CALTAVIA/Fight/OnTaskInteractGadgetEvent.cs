/*
 * Raised as OnTaskInteractGadget, this pairs a gadget with a task id; both fields stay public and
 * writable.
 */
namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家接到有点击任务目标的任务事件
    /// </summary>
    public sealed class OnTaskInteractGadgetEvent : Client.StageEvent
    {
        public Client.StageUnits.Gadget gadget;
        public int taskId;

        public OnTaskInteractGadgetEvent(Client.StageUnits.Gadget gadget, int taskId ) : base(Metadata.StageEventType.OnTaskInteractGadget)
        {
            this.gadget = gadget;
            this.taskId = taskId;
        }
    }
}
