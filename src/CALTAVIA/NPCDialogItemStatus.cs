namespace CALTAVIA
{
    /// <summary>
    /// What an entry of a town NPC's dialog offers: the NPC's own function, a task in progress
    /// (or ready to hand in) with this NPC, or a task the NPC can give.
    /// </summary>
    public enum NPCDialogItemStatus
    {
        NPC_DIALOG_ITEM_FUNCTION,
        NPC_DIALOG_ITEM_TASK_GOING,
        NPC_DIALOG_ITEM_TASK_ACCEPTABLE,
    }
}
