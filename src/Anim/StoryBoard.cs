/*
 * Drives one template on a per-frame clock. Init binds the controller and context, and Play starts
 * the clock and poses every resource. Each Update then advances time, re-evaluates all curves,
 * fires the timeline and reserved events crossed this frame in sorted order, ticks the resources
 * and offers skip once SkipTime is reached. When the clock hits time_span, Update calls
 * controller.Finish. An event that pauses, finishes or moves the clock cuts short the rest of that
 * frame's events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Anim.Config;

namespace Anim
{
    /// <summary>
    /// Plays one template: each frame moves its clock on, applies every unit's curves at that
    /// time and fires the timeline events it passed; the events of units with no resource (play
    /// control, global control, UI, movie) are carried out here through the host API.
    /// </summary>
    public class StoryBoard : MonoBehaviour
    {
        /// <summary>
        /// Init sets Loading, Play and Resume set Playing, Pause sets Paused and Stop sets
        /// Finished; Update only moves the clock while Playing.
        /// </summary>
        public enum State
        {
            Loading,
            Playing,
            Paused,
            Finished,
        }

        private AnimController controller;
        /// <summary>
        /// Seconds into the template; Seek clamps it to 0..time_span and Update caps it at
        /// time_span.
        /// </summary>
        private float time;
        /// <summary>
        /// Extra events queued at run time. Each fires once, on the first pass whose window reaches
        /// its time, and is then removed.
        /// </summary>
        private readonly List<TimelineEventMetadata> reservedEvents = new List<TimelineEventMetadata>();
        /// <summary>
        /// How many times each countable goto has jumped, keyed by the event object itself.
        /// </summary>
        private readonly Dictionary<TimelineEventMetadata, int> gotoCounts = new Dictionary<TimelineEventMetadata, int>();
        /// <summary>
        /// The one touch callback this board has registered, kept so it can be unregistered before
        /// a replacement, on a disable event and on Stop.
        /// </summary>
        private Action touchScreenGoto;
        /// <summary>
        /// Latch so the skip callback is handed to the host at most once per board.
        /// </summary>
        private bool skipEnabled;

        public AnimContextBase Context { get; private set; }
        /// <summary>
        /// Units flagged disable_in_runtime are skipped only when this is true.
        /// </summary>
        public bool IsInRuntime { get { return Context is AnimRuntimeContext; } }
        public State CurrentState { get; private set; }
        public float CurrentTime { get { return time; } }
        public AnimResource CurrentSceneResource { get; private set; }
        public UnityEngine.Color ScreenFadeColor { get; private set; }

        /// <summary>
        /// Looked up through the AnimManager singleton on every access.
        /// </summary>
        private IAnimAPI API { get { return AnimManager.Instance.API; } }
        private AnimTemplate Template { get { return Context.Template; } }

        /// <summary>
        /// Must run before Play; until then the state is Loading and Update returns at once.
        /// </summary>
        public void Init(AnimController controller, AnimContextBase context)
        {
            this.controller = controller;
            Context = context;
            CurrentState = State.Loading;
        }

        /// <summary>
        /// Poses every resource at startTime straight away. Events at exactly startTime are not
        /// fired here; the next Update fires them, because its window starts at startTime.
        /// </summary>
        public void Play(float startTime)
        {
            CurrentSceneResource = Context.GetResourceOfType(AnimUnitType.AnimUnitScene);
            CurrentState = State.Playing;
            time = startTime;
            ApplyCurves();
        }

        public void Pause()
        {
            // A Pause outside Playing is ignored, so a second Pause call sends no second OnPause.
            if (CurrentState != State.Playing) return;
            CurrentState = State.Paused;
            foreach (AnimResource res in Context.Resources)
                res.OnPause();
        }

        public void Resume()
        {
            if (CurrentState != State.Paused) return;
            CurrentState = State.Playing;
            foreach (AnimResource res in Context.Resources)
                res.OnResume();
        }

        /// <summary>
        /// Finishes from any state and drops the touch callback; Update stops advancing because the
        /// state is no longer Playing.
        /// </summary>
        public void Stop()
        {
            CurrentState = State.Finished;
            if (touchScreenGoto != null)
                API.RemoveTouchScreenCallback(touchScreenGoto);
            touchScreenGoto = null;
        }

        /// <summary>
        /// Jumps to a time; the events between are not fired and the curves are applied at once.
        /// </summary>
        public void Seek(float newTime)
        {
            // For example, with time_span 10, Seek(12) lands on 10 and Seek(-1) on 0; the next
            // Update's window starts from the new time.
            time = Mathf.Clamp(newTime, 0f, Template.time_span);
            ApplyCurves();
        }

        /// <summary>
        /// Time of the label event of that name on the play control unit, or -1.
        /// </summary>
        public float LabelTime(string label)
        {
            // Returns the first matching label in list order; Goto treats the -1 result as no
            // target.
            foreach (TimelineEventMetadata e in PlayControlEvents())
            {
                TimelinePlayControlEvent pe = e as TimelinePlayControlEvent;
                if (pe != null && pe.evt == AnimPlayControlEventType.PlayControlEventLabel && LabelOf(pe) == label)
                    return pe.time;
            }
            return -1f;
        }

        /// <summary>
        /// The label whose event is the latest at or before the current time.
        /// </summary>
        public string CurrentLabel()
        {
            string current = null;
            // Starting below any time means a label at 0 is still found, and the >= lets a later
            // list entry at the same time win. For example, labels at 2 and 5 with the clock at 4
            // give the one at 2.
            float best = float.MinValue;
            foreach (TimelineEventMetadata e in PlayControlEvents())
            {
                TimelinePlayControlEvent pe = e as TimelinePlayControlEvent;
                if (pe != null && pe.evt == AnimPlayControlEventType.PlayControlEventLabel && pe.time <= time && pe.time >= best)
                {
                    best = pe.time;
                    current = LabelOf(pe);
                }
            }
            // Null when no label event lies at or before the clock.
            return current;
        }

        public void SetScreenFadeColor(UnityEngine.Color color)
        {
            ScreenFadeColor = color;
        }

        public void AddReservedEvent(TimelineEventMetadata e)
        {
            reservedEvents.Add(e);
        }

        public void RemoveReservedEvent(string guid)
        {
            // Removes every match, not just the first; events with other param types are never
            // touched.
            reservedEvents.RemoveAll(e => e.param is ReservedPlayQueuedActionParam && (e.param as ReservedPlayQueuedActionParam).guid == guid);
        }

        void Update()
        {
            // Needs Playing, a context and the host ticking this context's tick type; otherwise
            // the clock and events stay frozen for this frame.
            if (CurrentState != State.Playing || Context == null || !API.IsTicking(Context.TickType)) return;
            float deltaTime = Time.deltaTime;
            float from = time;
            time += deltaTime;
            // For example, with time_span 10, time 9.98 and delta 0.033, time reaches 10.013, end
            // becomes true and time is capped at 10, so the last window can include events at
            // exactly 10.
            bool end = time >= Template.time_span;
            if (end) time = Template.time_span;
            // Curves are applied first, so event handlers see every unit posed at the new time.
            ApplyCurves();
            FireEvents(from, time, end);
            // Iterates a copy, so Context.Resources can change during a tick without breaking the
            // loop.
            foreach (AnimResource res in new List<AnimResource>(Context.Resources))
                res.Tick(deltaTime);
            // Skip is offered once the clock reaches SkipTime, but not if an event this frame
            // already finished play.
            if (!skipEnabled && time >= Context.SkipTime && CurrentState != State.Finished)
            {
                skipEnabled = true;
                API.SetSkipEnable(controller.Skip);
            }
            // An event this frame that paused or finished play takes precedence over the natural
            // end.
            if (end && CurrentState == State.Playing)
                controller.Finish();
        }

        private void ApplyCurves()
        {
            // Each resource evaluates its own unit's curves at the shared clock and is given this
            // object's transform.
            foreach (AnimResource res in Context.Resources)
                res.ApplyCurve(transform, res.Unit, time);
        }

        /// <summary>
        /// Fires the events with from &lt;= time &lt; to (to included at the end), in time order; an
        /// event that moves the clock or stops play ends the pass.
        /// </summary>
        private void FireEvents(float from, float to, bool includeEnd)
        {
            // Pairs each due event with its unit so the handler can still be looked up after
            // sorting.
            List<KeyValuePair<AnimUnit, TimelineEventMetadata>> due = new List<KeyValuePair<AnimUnit, TimelineEventMetadata>>();
            if (Template.units != null)
            {
                foreach (AnimUnit unit in Template.units)
                {
                    // Null units, units without events, and runtime-disabled units in a runtime
                    // context contribute nothing.
                    if (unit == null || unit.events == null || (unit.disable_in_runtime && IsInRuntime)) continue;
                    // The window is from <= time < to, widened to time == to on the last frame.
                    // For example, with from 1.0 and to 1.5, an event at 1.5 waits for the next
                    // frame unless play ends at 1.5.
                    foreach (TimelineEventMetadata e in unit.events)
                        if (e != null && e.time >= from && (e.time < to || (includeEnd && e.time <= to)))
                            due.Add(new KeyValuePair<AnimUnit, TimelineEventMetadata>(unit, e));
                }
            }
            // Reserved events have no lower bound, so one whose time has already passed fires on
            // the next pass; ToArray lets the loop remove items from the live list.
            foreach (TimelineEventMetadata e in reservedEvents.ToArray())
            {
                if (e.time < to || (includeEnd && e.time <= to))
                {
                    reservedEvents.Remove(e);
                    // If the owning resource is gone, the event is lost, since it was already
                    // removed above.
                    AnimResource owner = Context.GetResource<AnimResource>((e.param as ReservedPlayQueuedActionParam).guid);
                    if (owner != null)
                        due.Add(new KeyValuePair<AnimUnit, TimelineEventMetadata>(owner.Unit, e));
                }
            }
            // Sorted by CompareTo: time first, then evt within one event family. List.Sort is not
            // stable, so other ties have no fixed order.
            due.Sort((a, b) => a.Value.CompareTo(b.Value));
            foreach (KeyValuePair<AnimUnit, TimelineEventMetadata> pair in due)
            {
                // Snapshot of the clock, used to notice an event that seeks.
                float before = time;
                // A unit with a resource handles its own events; a unit without one is a control
                // unit and is handled below.
                AnimResource res = Context.GetResource<AnimResource>(pair.Key.guid);
                if (res != null)
                    res.TriggerEvent(pair.Value);
                else
                    TriggerControlEvent(pair.Value);
                // A pause, finish or jump ends the pass and leaves the remaining events of this
                // window unfired.
                if (CurrentState != State.Playing || time != before) return;
            }
        }

        private void TriggerControlEvent(TimelineEventMetadata e)
        {
            // Events of any other class that reach here are ignored.
            if (e is TimelinePlayControlEvent)
                TriggerPlayControlEvent(e as TimelinePlayControlEvent);
            else if (e is TimelineGlobalControlEvent)
                TriggerGlobalControlEvent(e as TimelineGlobalControlEvent);
            else if (e is TimelineUIEvent)
                TriggerUIEvent(e as TimelineUIEvent);
            else if (e is TimelineMovieEvent)
                TriggerMovieEvent(e as TimelineMovieEvent);
        }

        private void TriggerPlayControlEvent(TimelinePlayControlEvent e)
        {
            switch (e.evt)
            {
                case AnimPlayControlEventType.PlayControlEventPause:
                    Pause();
                    break;
                case AnimPlayControlEventType.PlayControlEventStop:
                    controller.Finish();
                    break;
                case AnimPlayControlEventType.PlayControlEventGoto:
                    Goto(e.param as GotoPlayParam);
                    break;
                case AnimPlayControlEventType.PlayControlEventCountableGoto:
                    {
                        // Jumps testCount times, then lets play run on.
                        GotoPlayParam p = e.param as GotoPlayParam;
                        int count;
                        // A missing entry leaves count at 0. For example, with testCount 2, the
                        // first two passes jump and raise the count to 1 and then 2; on the third,
                        // 2 < 2 is false and play runs on.
                        gotoCounts.TryGetValue(e, out count);
                        if (p != null && count < p.testCount)
                        {
                            gotoCounts[e] = count + 1;
                            Goto(p);
                        }
                    }
                    break;
                case AnimPlayControlEventType.PlayControlEventSendMessage:
                    if (e.param is MessageParam)
                        controller.OnMessage((e.param as MessageParam).message);
                    break;
                case AnimPlayControlEventType.PlayControlEventTouchScreenGoto:
                    {
                        GotoPlayParam p = e.param as GotoPlayParam;
                        // Replaces any earlier touch goto so only one callback stays registered. p
                        // is captured, and a null p makes the later Goto do nothing.
                        if (touchScreenGoto != null)
                            API.RemoveTouchScreenCallback(touchScreenGoto);
                        touchScreenGoto = () => Goto(p);
                        API.AddTouchScreenCallback(touchScreenGoto);
                    }
                    break;
                case AnimPlayControlEventType.PlayControlEventDisableTouchScreenGoto:
                    if (touchScreenGoto != null)
                        API.RemoveTouchScreenCallback(touchScreenGoto);
                    touchScreenGoto = null;
                    break;
                case AnimPlayControlEventType.PlayControlEventCustom:
                    API.TriggerCustomPlayControlEvent(e.param as CustomPlayControlParam);
                    break;
            }
        }

        /// <summary>
        /// A goto names a label, else a frame at the template's frame rate.
        /// </summary>
        private void Goto(GotoPlayParam p)
        {
            if (p == null) return;
            // For example, frame 90 at frame_rate 30 gives 3.0 s. A frame rate of 0, or an unknown
            // label, gives -1, and then nothing happens.
            float target = !string.IsNullOrEmpty(p.label) ? LabelTime(p.label) : (Template.frame_rate > 0 ? (float)p.frame / Template.frame_rate : -1f);
            if (target >= 0f)
            {
                Seek(target);
                // A goto also resumes a paused board, so play carries on from the target.
                if (CurrentState == State.Paused) Resume();
            }
        }

        private void TriggerGlobalControlEvent(TimelineGlobalControlEvent e)
        {
            // Cast once for the four sound cases. It is null when the param is of another type,
            // and then those cases do nothing.
            PlaySoundParam sound = e.param as PlaySoundParam;
            switch (e.evt)
            {
                case AnimGlobalControlEventType.GlobalControlEventSwitchScene:
                    if (e.param is SwitchSceneParam)
                        CurrentSceneResource = Context.GetResource<AnimResource>((e.param as SwitchSceneParam).sceneGuid);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventPlay2DSound:
                    if (sound != null) API.Play2DSound(sound.id, sound.sound);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventStop2DSound:
                    if (sound != null) API.Stop2DSound(sound.id, sound.sound);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventPlayBGM:
                    if (sound != null) API.PlayBGM(sound.id, sound.sound);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventStopBGM:
                    if (sound != null) API.StopBGM(sound.id, sound.sound);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventShowIrrelevantCharacter:
                    API.ShowIrrelevantCharacter(this);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventHideIrrelevantCharacter:
                    API.HideIrrelevantCharacter(this);
                    break;
                case AnimGlobalControlEventType.GlobalControlEventCustom:
                    API.TriggerCustomGlobalControlEvent(e.param as CustomGlobalControlParam);
                    break;
            }
        }

        private void TriggerUIEvent(TimelineUIEvent e)
        {
            switch (e.evt)
            {
                case AnimUIEventType.UIEventSubtitle:
                    if (e.param is SubtitleParam)
                        API.ShowSubtitle(API.ToLocale((e.param as SubtitleParam).content), (e.param as SubtitleParam).duration);
                    break;
                case AnimUIEventType.UIEventShowUI:
                    if (e.param is UIParam)
                        API.ShowUI((e.param as UIParam).ui, Template, (e.param as UIParam).parameter, (e.param as UIParam).position);
                    break;
                case AnimUIEventType.UIEventHideUI:
                    if (e.param is UIParam)
                        API.HideUI((e.param as UIParam).ui, Template);
                    break;
                case AnimUIEventType.UIEventScreenFade:
                    {
                        // An opaque colour fades the screen out to it, a clear one fades back in.
                        ScreenFadeParam p = e.param as ScreenFadeParam;
                        // An alpha of exactly 0 also takes the clear branch; a null or wrong-typed
                        // param does nothing.
                        if (p != null && p.fadeColor.a > 0f)
                            API.ScreenFadeBlock(p.fadeColor, p.duration, null);
                        else if (p != null)
                            API.ScreenFadeClear(p.fadeColor, p.duration, null);
                    }
                    break;
                case AnimUIEventType.UIEventShowLetterBox:
                    API.SetLetterBoxVisible(true);
                    break;
                case AnimUIEventType.UIEventHideLetterBox:
                    API.SetLetterBoxVisible(false);
                    break;
                case AnimUIEventType.UIEventCustom:
                    API.TriggerCustomUIEvent(e.param as CustomUIParam);
                    break;
            }
        }

        private void TriggerMovieEvent(TimelineMovieEvent e)
        {
            switch (e.evt)
            {
                case AnimMovieEventType.MovieEventPlay:
                    if (e.param is PlayMovieParam)
                        API.PlayMovie((e.param as PlayMovieParam).file);
                    break;
                case AnimMovieEventType.MovieEventClose:
                    API.CloseMovie();
                    break;
                case AnimMovieEventType.MovieEventPause:
                    API.PauseMovie();
                    break;
                case AnimMovieEventType.MovieEventResume:
                    API.ResumeMovie();
                    break;
                case AnimMovieEventType.MovieEventSeek:
                    if (e.param is SetMovieTimeParam)
                        API.SetMovieTime((e.param as SetMovieTimeParam).ms);
                    break;
            }
        }

        private IEnumerable<TimelineEventMetadata> PlayControlEvents()
        {
            // An empty array stands in when there is no play control unit or it has no events, so
            // callers can loop without null checks.
            AnimUnit unit = Context.FindUnitWithType(AnimUnitType.AnimUnitPlayControl);
            return unit != null && unit.events != null ? unit.events : new TimelineEventMetadata[0];
        }

        private static string LabelOf(TimelinePlayControlEvent e)
        {
            // A label event's name may be stored as a goto label or as a message; any other param
            // gives null.
            return e.param is GotoPlayParam ? (e.param as GotoPlayParam).label : e.param is MessageParam ? (e.param as MessageParam).message : null;
        }
    }
}
