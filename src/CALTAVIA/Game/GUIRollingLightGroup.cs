/*
 * Animates a ring of light effects drawn by effectCamera into a RenderTexture that effectTexture
 * shows. Start builds the texture and clones sampleEffect under each transform in lightPositions.
 * GUIRollingNumber instances report their phase changes through SetPhrase with their slot index.
 * Slot 1 sets the ticket length and resets the per-phase count, and slot 6 switches critEffect.
 * Update turns elapsed time into whole tickets and uses the ticket count with lightGroup to pick
 * which lights are shown. OnDestroy releases the texture and the clones.
 */
#pragma warning disable 0649
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;

    public class GUIRollingLightGroup : MonoBehaviour
    {

        [SerializeField]
        UITexture effectTexture;

        [SerializeField]
        Camera effectCamera;

        [SerializeField]
        Transform sampleEffect;

        [SerializeField]
        Transform[] lightPositions;

        [SerializeField]
        GameObject critEffect;

        /// <summary>
        /// The phase last reported by slot 1. Repeated reports of the same phase are ignored, so
        /// the per-phase count is not reset.
        /// </summary>
        GUIRollingNumber.RollPhrase phrase = GUIRollingNumber.RollPhrase.NOT_WORK;

        readonly List<Transform> lights = new List<Transform>();

        /// <summary>
        /// Seconds left over that do not yet make a full ticket.
        /// </summary>
        float ticketTimer = 0;

        float secondsOfTicket = 1;

        /// <summary>
        /// Counts tickets since start and is never reset. The blink patterns come from its value
        /// modulo 2, 10 and 8.
        /// </summary>
        int currentTicket = 0;

        /// <summary>
        /// Starting at 19 means the first ticket brings it to 20, so the first idle period skips
        /// whole-ring flashing and goes straight to the chase. A later switch back to NOT_WORK
        /// resets it to 0, which gives 19 tickets of flashing.
        /// </summary>
        int ticketsInCurrentPhrase = 19;

        /// <summary>
        /// The columns are indexed by light number, so lightPositions may hold at most 28 entries.
        /// Row 0 gives the first 20 lights chase positions 0 to 19. Row 1 gives the last 8 lights
        /// fill positions 0 to 3, twice. -1 excludes a light from that row's pattern.
        /// </summary>
        int[,] lightGroup = new int[,] {
            {
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
                -1, -1, -1, -1, -1, -1, -1, -1
            }, {
                -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
                0, 1, 2, 3, 0, 1, 2, 3
            }
        };

        // Use this for initialization
        void Start()
        {
            InitRenderTexture();

            InitLights();
            
        }

        void InitRenderTexture()
        {
            // The camera size scales with the screen aspect ratio. For example, a 16:9 screen
            // gives 0.36875 × 16 / 9 ≈ 0.656.
            effectCamera.orthographicSize = 0.36875f * Screen.width / Screen.height;

            var renderTexture = new RenderTexture(800, 530, 16);

            // The hash in eight hex digits gives each instance's texture a distinct name.
            renderTexture.name = String.Format("RenderTexture[{0:x8}]", renderTexture.GetHashCode());

            effectTexture.mainTexture = renderTexture;

            effectCamera.targetTexture = renderTexture;
        }

        void InitLights()
        {
            // The clone for position i is light i, which matches column i of lightGroup.
            for (int i = 0; i != lightPositions.Length; ++i)
            {

                var tran = Instantiate(sampleEffect);

                tran.name = "light_clone_" + i;

                tran.SetParent(lightPositions[i]);

                tran.localPosition = Vector3.zero;

                tran.localScale = Vector3.one;

                // The clone is activated explicitly, so it shows even if sampleEffect itself is
                // inactive.
                tran.gameObject.SetActive(true);

                lights.Add(tran);
            }
        }

        void OnDestroy()
        {
            // The texture was created in InitRenderTexture rather than loaded as an asset, so it
            // is destroyed here together with the component.
            if (effectTexture.mainTexture != null) {
                Destroy(effectTexture.mainTexture);

                effectTexture.mainTexture =
                    null;
            }

            for(var i = 0; i != lights.Count; ++i)
            {
                var tran = lights[i];

                Destroy(tran);
            }

            lights.Clear();
        }

        public void SetPhrase(GUIRollingNumber.RollPhrase phrase, int slotIndex)
        {
            // For slot 6, critEffect is on only while that slot is in ADJUST and off for every
            // other phase.
            if(slotIndex == 6)
            {
                switch(phrase)
                {
                    case GUIRollingNumber.RollPhrase.ADJUST:
                        critEffect.SetActive(true);
                        break;

                    default:
                        critEffect.SetActive(false);
                        break;
                }
            }

            if(slotIndex != 1)
                return;

            if (phrase == this.phrase)
                return;

            this.phrase = phrase;

            // Restarts the count used by the NOT_WORK flashing window.
            ticketsInCurrentPhrase = 0;
            
            switch (phrase)
            {
                    
                case GUIRollingNumber.RollPhrase.NOT_WORK:
                    secondsOfTicket = 1;
                    break;

                case GUIRollingNumber.RollPhrase.DELAY_FOR_START:
                    secondsOfTicket = 0.5f;
                    break;

                case GUIRollingNumber.RollPhrase.START:
                    secondsOfTicket = 0.1f;
                    break;

                // Phases without an assignment keep the previous ticket length. For example,
                // START's 0.1 s carries through WAITING_FOR_RESULT, DELAY_FOR_END and ROLL_TO_END
                // until ADJUST sets 0.5 s.
                case GUIRollingNumber.RollPhrase.WAITING_FOR_RESULT:
                    break;

                case GUIRollingNumber.RollPhrase.DELAY_FOR_END:
                    break;

                case GUIRollingNumber.RollPhrase.ROLL_TO_END:
                    break;

                case GUIRollingNumber.RollPhrase.ADJUST:
                    secondsOfTicket = 0.5f;
                    break;

                case GUIRollingNumber.RollPhrase.COMPLETE:
                    break;

                default:
                    break;
            }
        }

        // Update is called once per frame
        void Update()
        {
            ticketTimer += Time.deltaTime;
            
            if(ticketTimer > secondsOfTicket)
            {
                // A long frame can add several tickets at once. For example, with 0.1 s tickets
                // and 0.35 s accumulated, ticketAcc is 3 and the timer keeps 0.05.
                var ticketAcc = Mathf.FloorToInt(ticketTimer / secondsOfTicket);
                ticketTimer %= secondsOfTicket;

                currentTicket += ticketAcc;
                ticketsInCurrentPhrase += ticketAcc;

                // During the idle flash, every light shows on even tickets and hides on odd ones.
                if(
                    phrase == GUIRollingNumber.RollPhrase.NOT_WORK && 
                    ticketsInCurrentPhrase < 20
                    )
                {
                    for(var j = 0; j != lights.Count; ++j)
                    {
                        var tran = lights[j];

                        tran.SetActiveEx(currentTicket % 2 == 0);
                    }
                }
                else
                {
                    for(var j = 0; j != lights.Count; ++j)
                    {
                        var tran = lights[j];

                        // Chase: a light is lit when its position mod 10 falls in the four-step
                        // window that starts at currentTicket mod 10. Lights j and j + 10
                        // therefore move together. For example, at ticket 12 the window is 2–5, so
                        // lights 2–5 and 12–15 are lit.
                        var v = lightGroup[0, j] % 10;

                        var blink = 
                            lightGroup[0, j] >= 0 &&
                            (
                                v == (currentTicket % 10) || 
                                v == ((currentTicket + 1) % 10) || 
                                v == ((currentTicket + 2) % 10) ||
                                v == ((currentTicket + 3) % 10)
                            );

                        v = lightGroup[1, j];

                        if (lightGroup[1, j] >= 0)
                        {

                            // Fill cycle over 8 tickets. For k below 4, positions under k light
                            // up, so the lit set grows. From k = 4 on, positions of at least k − 4
                            // stay lit, so it shrinks. For example, k = 2 lights positions 0 and
                            // 1, and k = 5 lights positions 1 to 3.
                            var k = currentTicket % 8;

                            if (k < 4)
                            {
                                Debug.Log(String.Format("1: {0},{1}", v, k));

                                blink |=
                                    v < k
                                    ;
                            }
                            else
                            {

                                Debug.Log(String.Format("2: {0},{1}", v, k));
                                        
                                blink |=
                                    v >= (k - 4);
                            }
                        }

                        tran.gameObject.SetActive(
                            blink
                            );
                    }
                }
            }
        }
    }
}
