/*
 * Scrolls short text messages upward one at a time. Callers push strings into two bounded queues,
 * and each shown message gets a pooled label that slides in at the bottom while the labels already
 * shown are pushed up. Update advances every running tween. When none remain, it clears isRolling
 * and pulls the next message, taking the immediate queue first. A label whose motion ends with its
 * bottom edge above top goes back to the free pool. SetRequestLock pauses new messages while
 * labels already moving finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

namespace CALTAVIA.Game
{

    public class GUIMessageList : MonoBehaviour
    {

        /// <summary>
        /// Local y limits: new labels start at bottom, and they are recycled once their bottom edge
        /// passes top.
        /// </summary>
        [SerializeField]
        float top = 67;

        [SerializeField]
        float bottom = -67;

        [SerializeField]
        float animationTime = 0.5f;

        [SerializeField]
        private Transform labelParent;

        [SerializeField]
        private UILabel sampleLabel;

        [SerializeField]
        private int maxMessageCount = 10;

        [SerializeField]
        private float padding = 2;

        [SerializeField]
        private bool autoSpeed = false;
        /// <summary>
        /// Multiplies animationTime. It changes only when autoSpeed is on.
        /// </summary>
        private float timeFactor = 1f;

        /// <summary>
        /// Set when a message starts and cleared only on a frame with no tween left, so one message
        /// finishes all its motion before the next begins.
        /// </summary>
        private bool isRolling = false;
        private bool rollLock = false;

        private readonly Queue<string> messageQueue = new Queue<string>();
        private readonly Queue<string> immediatelyMessageQueue = new Queue<string>();

        private readonly List<UILabel> busyPool = new List<UILabel>(5);
        private readonly List<UILabel> freePool = new List<UILabel>(5);

        private readonly HashSet<Tween> tweens = new HashSet<Tween>();

        public void Start()
        {
            sampleLabel.gameObject.SetActive(false);
        }

        public void PushMessage(string message)
        {
            PushMessage(message, false);
        }

        /// <summary>
        /// Each queue is capped at maxMessageCount by dropping its oldest entry. With a cap of 10,
        /// the 11th push discards the first message still waiting.
        /// </summary>
        public void PushMessage(string message, bool immediately)
        {
            if (immediately)
            {
                immediatelyMessageQueue.Enqueue(message);
                if (immediatelyMessageQueue.Count > maxMessageCount)
                {
                    immediatelyMessageQueue.Dequeue();
                }
            }
            else
            {
                messageQueue.Enqueue(message);
                if (messageQueue.Count > maxMessageCount)
                {
                    messageQueue.Dequeue();
                }
            }
        }

        public void SetRequestLock(bool isLock)
        {
            rollLock = isLock;
        }

        private void ShowNextMessage(bool immediately)
        {
            if (isRolling || rollLock)
                return;

            string message = "";

            // Immediate messages always go before normal ones. Each is shown with its snap flag
            // set.
            if (immediatelyMessageQueue.Count > 0)
            {
                message = immediatelyMessageQueue.Dequeue();
                ShowMessage(message, true);
            }
            else if (messageQueue.Count > 0)
            {
                message = messageQueue.Dequeue();
                ShowMessage(message, false);
            }

        }

        private void ShowMessage(string message, bool immediately)
        {
            if (isRolling || rollLock || message == null)
                return;

            isRolling = true;

            // The most recently added busy label, which is the lowest one on screen.
            UILabel lastLabel = busyPool.Count <= 0 ? null : busyPool[busyPool.Count - 1];

            UILabel label = freePool.Count <= 0 ? CreateLabel() : freePool[0];
            label.gameObject.SetActive(true);
            label.text = message;

            var p = label.transform.localPosition;
            p.y = bottom;
            label.transform.localPosition = p;

            Tween tween;
            if (lastLabel == null)
            {
                tween = AddTween(label, top);
            }
            else
            {
                // Example with bottom -67, padding 2, new label height 20, last label at y -50
                // with height 20: currentY is -70 and expectY is -45. distance is 25, so every
                // busy label moves up 25, and the new label starts at -69 and tweens to -47. If
                // distance is zero or less, the new label just tweens to 2 below the last label's
                // bottom edge.
                var y = 0f;
                var currentY = lastLabel.transform.localPosition.y - lastLabel.height;
                var expectY = bottom + label.height + padding;
                var distance = expectY - currentY;
                if (distance > 0)
                {
                    foreach (var l in busyPool)
                    {
                        AddTween(l, l.transform.localPosition.y + distance);
                    }
                    y = bottom + label.height;

                    p = label.transform.localPosition;
                    p.y = y - label.height - padding;
                    label.transform.localPosition = p;
                }
                else
                {
                    y = currentY - padding;
                }
                tween = AddTween(label, y);
            }
            // timerPercent 1 puts the label at its target on the next Update. Labels pushed up by
            // this message still animate.
            if (immediately && tween != null)
                tween.timerPercent = 1;

            // For a freshly created label, Remove finds nothing and does nothing.
            freePool.Remove(label);
            busyPool.Add(label);
        }

        private UILabel CreateLabel()
        {
            var l = Instantiate(sampleLabel);
            l.transform.SetParent(labelParent);
            l.transform.localPosition = sampleLabel.transform.localPosition;
            l.transform.localScale = Vector3.one;

            return l;
        }

        private Tween AddTween(UILabel label, float targetY)
        {
            var start = label.transform.localPosition.y;
            var tween = new Tween(label, start, targetY - start, 0f);
            tweens.Add(tween);
            return tween;
        }

        /// <summary>
        /// With no tweens, OnTweenComplete runs every frame, so an idle list keeps polling the
        /// queues for the next message.
        /// </summary>
        private void Update()
        {
            if (tweens.Count <= 0)
            {
                OnTweenComplete();
                return;
            }

            foreach (var tween in tweens)
            {
                // Progress per frame is deltaTime divided by the scaled duration. With
                // animationTime 0.5, factor 1 and 60 frames per second, that is 1/30 per frame,
                // about half a second in all.
                tween.timerPercent += Time.deltaTime / (animationTime * timeFactor);
                if (tween.timerPercent > 1)
                    tween.timerPercent = 1;
                var label = tween.label;
                // Quadratic ease-in: halfway through the time, the label has covered a quarter of
                // its distance.
                var y = tween.start + tween.distance * tween.timerPercent * tween.timerPercent;
                var p = label.transform.localPosition;
                p.y = y;
                label.transform.localPosition = p;

                if (tween.timerPercent >= 1)
                {
                    if (y - label.height > top)
                    {
                        freePool.Add(label);
                        busyPool.Remove(label);
                        label.gameObject.SetActive(false);
                    }

                    if (tween.OnComplete != null)
                    {
                        tween.OnComplete.Invoke();
                    }
                }
            }

            // Finished tweens are removed after the loop, because a HashSet cannot be changed
            // while it is being enumerated.
            tweens.RemoveWhere(tween => tween.timerPercent >= 1);
        }

        private void OnTweenComplete()
        {
            isRolling = false;

            if (autoSpeed)
            {
                // Speeds up as the queue fills. With 10 waiting the factor is 1 - 6*0.8/6 = 0.2,
                // so a 0.5 s move takes 0.1 s. With 4 waiting it is 1, and with 0 waiting it is
                // about 1.53.
                timeFactor = 1 - (messageQueue.Count - 4) * 0.8f / 6;
            }

            ShowNextMessage(false);
        }

        /// <summary>
        /// One label's move. distance is relative to start, and timerPercent runs from 0 to 1.
        /// </summary>
        private class Tween
        {
            public UILabel label;
            public float start;
            public float distance;
            public float timerPercent;
            public Action OnComplete;

            public Tween(UILabel label, float start, float distance, float timerPercent, Action OnComplete = null)
            {
                this.label = label;
                this.start = start;
                this.distance = distance;
                this.timerPercent = timerPercent;
                this.OnComplete = OnComplete;
            }
        }

    }

}
