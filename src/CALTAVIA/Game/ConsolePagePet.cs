/*
 * Debug console page for pet operations. Input values live in fields that persist across GUI
 * passes. Most buttons call handlers that each queue one pet operation in a TaskDebugCommand and
 * commit it through NetworkMan. Compose is the exception: it checks the fragment config and calls
 * a Lua function instead. The UUID, rename and train rows all edit the same val field, so text
 * typed in any of them is what every uuid-based handler sends.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class ConsolePagePet : ConsolePage
    {
        int petId;
        /// <summary>
        /// Shared by three rows. Editing it in one row changes what the others show and send.
        /// </summary>
        string val;
        int trainType;
        int fragmentId;
        public ConsolePagePet() : base("Pet") { }
        
        public override void OnGUI()
        {
            GUILayout.BeginVertical("box");
            {
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("获得宠物");
                    petId = IntField(petId);
                    Button("来一个", AcquirePet);
                }
                using (new GUILayout.HorizontalScope())
                {
                    Button("宠物列表", petInfo);
                }
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("宠物UUID：");
                    // Upgrade, panning, panning replace and captain all send this same val.
                    val = TextField(val);
                    Button("升星", upStarPet);
                    Button("洗练", panningPet);
                    Button("洗练替换", panningReplace);
                    Button("设为队长", setCaptain);
                }
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("uuid + name (中间空格):");
                    val = TextField(val);
                    // Rename passes the whole shared string unsplit, so val must already hold both
                    // parts as the row label describes.
                    Button("重命名", rename);
                }
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("宠物UUID:");
                    val = TextField(val);
                    GUILayout.Label("培养类型:");
                    // Used only by train. It is sent as typed without any range check.
                    trainType = IntField(trainType);
                    Button("培养", train);
                }
                using (new GUILayout.HorizontalScope())
                {
                    GUILayout.Label("碎片id");
                    fragmentId = IntField(fragmentId);
                    Button("合成", compose);
                }
            }
            GUILayout.EndVertical();
        }

        void compose()
        {
            // Non-positive ids are ignored, and so are ids with no ConfItemPetFragment entry.
            if (this.fragmentId <= 0) return;
            ConfItemPetFragment frag = Config.Get<ConfItemPetFragment>(this.fragmentId, true);
            if (frag == null) return;
            // Compose goes through the Lua PetMan function rather than a debug command, passing
            // only the fragment id.
            Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.PetMan", "CommitFragmentCompose", this.fragmentId);
        }

        void train()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            // Neither val nor trainType is checked here, so an empty uuid is still committed.
            cmd.QueuePetTrain(this.val, this.trainType);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void rename()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueuePetRename(this.val);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void setCaptain()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            // Captain, panning, panning replace and upgrade share QueuePet and differ only in the
            // EPetOpType code, which is cast to uint.
            cmd.QueuePet((uint)EPetOpType.OP_SET_CAPTAIN, this.val);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void panningReplace()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueuePet((uint)EPetOpType.OP_NRETAIN, this.val);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void panningPet()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueuePet((uint)EPetOpType.OP_PANNING, this.val);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void upStarPet()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.QueuePet((uint)EPetOpType.OP_UPSTAR, this.val);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void petInfo()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            // Asks for pet info and takes no input fields.
            cmd.QueuePetInfo();
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void AcquirePet()
        {
            TaskDebugCommand cmd = new TaskDebugCommand();
            // petId is sent as typed. Zero or negative ids are not filtered here, unlike compose.
            cmd.QueueAcquirePet(petId);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }
    }
}
