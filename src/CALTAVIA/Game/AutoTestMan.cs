/*
 * Runs an automated performance test. OnInit queues every non-empty line of auto_test.txt, and
 * each Tick either takes the next command, once the previous one is Finished, or advances the
 * current one. A command is split on spaces and dispatched by its first word to AnimationRunning
 * or StageRunning. Each of these is a small state machine over status: it waits for the game FSM
 * to reach MainCity, runs down waitTime, starts the content and then moves back to Finished. While
 * content plays, Record appends FPS and frame-time samples to two parallel lists, and
 * PrintAllToLog averages them once the queue has drained.
 */
using CALTAVIA.Unity;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
    public class AutoTestMan : Bean<AutoTestMan>
    {
        /// <summary>
        /// Start waits to launch the content and Running covers it. Quit is used only by stage
        /// commands while they return to the main city. Finished lets Tick take the next command.
        /// </summary>
        private enum ExecutorStatus : int
        {
            Start = 0,
            Running,
            Quit,
            Finished,
        }

        /// <summary>
        /// Tokens of the command being run, e.g. "Stage 3 1001" gives {"Stage","3","1001"}; null
        /// until Tick takes the first command.
        /// </summary>
        private string[] current_command;

        /// <summary>
        /// Shared wait timer. When it reports exceeded it is re-armed with a new limit, and later
        /// ticks feed deltaTime to Increase until that returns true.
        /// </summary>
        private Counter waitTime = new Counter(0);

        public void AnimationRunning(float deltaTime)
        {
            // An animation command needs an id token, as in "Animation 12"; a bare "Animation" is
            // dropped by marking it Finished.
            if (current_command.Length < 2)
            {
                this.status = ExecutorStatus.Finished;
                return;
            }

            var mainFSM = Singleton<Game>.Instance;
            var state = mainFSM.GetFSMState();
            if (this.status == ExecutorStatus.Start)
            {
                if (state == GameFSMStateType.MainCity)
                {
                    if (waitTime.IsExceed())
                    {
                        waitTime.Redefine(5);
                    }
                    else
                    {
                        if (waitTime.Increase(deltaTime))
                        {
                            // int.Parse throws a FormatException on a non-numeric id.
                            int id = int.Parse(current_command[1]);
                            // Only this completion callback ends the command; until it runs, the
                            // else branch below keeps sampling.
                            AnimPreloader.PreloadAndPlay(id, null, () =>
                            {
                                status = ExecutorStatus.Finished;
                            });
                            this.status = ExecutorStatus.Running;
                        }
                    }
                }
            }
            else
            {
                // Reached whenever status is not Start; a sample is taken only on ticks where an
                // animation with a camera is playing.
                bool has_anim_camera = Anim.AnimManager.Instance.HasAnimPlayingWithCamera();
                if (has_anim_camera)
                {
                    RecordAnimation();
                }
            }
        }

        private void RecordAnimation()
        {
            this.Record();
        }

        private void StageRunning(float deltaTime)
        {
            // Needs a dungeon type and a stage id: "Stage 2 1005" casts 2 to DungeonPlayType and
            // enters stage 1005. Shorter commands are dropped.
            if (current_command.Length < 3)
            {
                this.status = ExecutorStatus.Finished;
                return;
            }

            var mainFSM = Singleton<Game>.Instance;
            var state = mainFSM.GetFSMState();
            if (this.status == ExecutorStatus.Start)
            {
                if (state == GameFSMStateType.MainCity)
                {
                    if (waitTime.IsExceed())
                    {
                        waitTime.Redefine(10);
                    }
                    else
                    {
                        if (waitTime.Increase(deltaTime))
                        {
                            DungeonPlayType dungeonType = (DungeonPlayType)int.Parse(current_command[1]);
                            int stageId = int.Parse(current_command[2]);
                            // After this request, progress depends only on the FSM reaching Battle
                            // and then BattleResult.
                            Bean<DungeonMan>.Instance.CommitDungeonEnter(dungeonType, stageId, 0);
                            this.status = ExecutorStatus.Running;
                        }
                    }
                }
            }
            else if (this.status == ExecutorStatus.Running)
            {
                if (state == GameFSMStateType.Battle)
                {
                    // Repeated on every Battle tick: the host player fights on auto skill, dialogs
                    // are stopped, camera animations are finished, and one sample is recorded.
                    Bean<TutorialMan>.Instance.ConsoleForbidOrOpenFightTutorials(true);
                    var host_player = global::Client.Character.PlayerManager.Instance.GetHostPlayer();
                    host_player.SetFightStatus(FightStatus.AutoSkill);
                    Singleton<DialogueMan>.Instance.StopAllDialog();
                    if (Anim.AnimManager.Instance.HasAnimPlayingWithCamera())
                    {
                        var controllers = Anim.AnimManager.Instance.GetPlayingControllers(0);
                        for (int i = 0, max = controllers.Count; i < max; ++i)
                        {
                            var controller = controllers[i];
                            if (controller.HasCamera)
                            {
                                controller.Finish();
                            }
                        }
                    }
                    RecordBattle();
                }
                else if (state == GameFSMStateType.BattleResult)
                {
                    // On the result screen the timer is re-armed with 15. When it fires, both the
                    // win and the fail windows are hidden, whichever one is open.
                    if (waitTime.IsExceed())
                    {
                        waitTime.Redefine(15);
                    }
                    else
                    {
                        if (waitTime.Increase(deltaTime))
                        {
                            UIMan.Instance.NavigateHide(CmdID.CmdFightWin);
                            UIMan.Instance.NavigateHide(CmdID.CmdFightFail);
                            this.status = ExecutorStatus.Quit;
                        }
                    }
                }
            }
            else if (this.status == ExecutorStatus.Quit)
            {
                // Quit ends only once the FSM is back in MainCity, so the next command's start
                // wait begins there.
                if (state == GameFSMStateType.MainCity)
                {
                    if (this.status == ExecutorStatus.Quit)
                    {
                        this.status = ExecutorStatus.Finished;
                    }
                }
            }
        }

        private void RecordBattle()
        {
            this.Record();
        }

        public override void OnInit()
        {
            // Starting as Finished lets the first Tick take the first queued command.
            this.status = ExecutorStatus.Finished;

            string file_path = "auto_test.txt";
            if (FileUtils.FileExists(file_path))
            {
                var commands = FileUtils.ReadAllLines(file_path);
                for (int i = 0; i < commands.Length; ++i)
                {
                    this.PushCommand(commands[i]);
                }
            }
        }

        public void PushCommand(string command)
        {
            // Blank lines are skipped; the list is read as a queue from index 0.
            if (string.IsNullOrEmpty(command))
            {
                return;
            }

            this.commands.Add(command);
        }

        public void Tick(float deltaTime)
        {
            if (status == ExecutorStatus.Finished)
            {
                if (commands.Count > 0)
                {
                    var command = commands[0];
                    commands.RemoveAt(0);

                    this.current_command = command.Split(' ');
                    this.status = ExecutorStatus.Start;
                    // Marks that a batch ran, so the summary prints once when the queue empties
                    // and not again on idle ticks.
                    this.start = true;
                }
                else
                {
                    if (start)
                    {
                        this.start = false;
                        this.PrintAllToLog();
                    }
                }
            }
            else
            {
                // Runs before each command step, so a return to the login screen in mid-run
                // triggers auto login.
                this.SolveUnexpectSituation();
                RunExecutor(deltaTime);
            }
        }

        private void RunExecutor(float deltaTime)
        {
            // Guards against a tick before any command and against an empty first token, e.g. "
            // Stage 1 2" splits to {"", "Stage", "1", "2"}.
            if (current_command == null || current_command.Length == 0)
                return;
            if (string.IsNullOrEmpty(current_command[0]))
                return;
            
            UIMan.Instance.FpsVisible = true;

            // Exact, case-sensitive match on the first token.
            if (current_command[0] == "Stage")
            {
                this.StageRunning(deltaTime);
            }
            else if (current_command[0] == "Animation")
            {
                this.AnimationRunning(deltaTime);
            }
            else if (current_command[0] == "UIOpen")
            {
            }
        }

        private void SolveUnexpectSituation()
        {
            var mainFSM = Singleton<Game>.Instance;
            var state = mainFSM.GetFSMState();

            if (state == GameFSMStateType.UserLogin)
            {
                //帐号登陆时遇到的问题

                var enter_ui = UIMan.Instance.GetWindow<GUIEnter>(WindowID.WinEnter);
                if (enter_ui != null && enter_ui.IsVisible)
                {
                    enter_ui.DoAutoLogin();
                }
            }
        }
        private ExecutorStatus status;

        /// <summary>
        /// Index i in record_fps and in record_dt comes from the same Record call. The lists are
        /// never cleared here, so each summary covers every sample since start.
        /// </summary>
        private System.Collections.Generic.List<int> record_fps = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<float> record_dt = new System.Collections.Generic.List<float>();
        

        private void Record()
        {
            var fps = UIMan.Instance.GetRoot().fps;
            // Time.deltaTime is scaled, so dividing by timeScale gives real milliseconds: 0.04 s
            // at timeScale 2 gives 20 ms.
            float dt = Time.deltaTime / Time.timeScale * 1000;
            record_fps.Add(fps.FPS);
            record_dt.Add(dt);
        }
        private System.Collections.Generic.List<string> commands = new System.Collections.Generic.List<string>();
        private bool start = false;

        private void PrintAllToLog()
        {
            string info = "";
            int count = 0;
            float fpsSum = 0;
            float dtSum = 0;
            // The first 10 samples are skipped: with 25 samples, indices 10 to 24 are averaged and
            // count is 15.
            for (int i = 10; i < record_fps.Count; ++i)
            {
                info += string.Format("fps:{0} dt:{1}ms", record_fps[i], record_dt[i]);
                ++count;
                fpsSum += record_fps[i];
                dtSum += record_dt[i];
            }
            LogMan.Info("Auto Test Log:FPS{0}/DT{1}\r\n{2}", fpsSum / count, dtSum / count, info);
        }
    }
}
