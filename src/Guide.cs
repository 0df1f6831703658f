/*
 * Runs a six-step tutorial overlay. m_indexGuide picks which child panel is shown: Lead00 for the
 * first step, then Lead01 to Lead05. Update applies that choice every frame while a child Text
 * blinks. Only PressTouch moves the guide forward, and on the last step it resets the index, the
 * tip timers and the tip images and hides this object. On a first login (m_FirstLogin of 0) it
 * then reveals the sibling UI, its InputName child and Start, and calls DetectionSave before
 * DetectionLoad. Awake must run first because it caches the children that Update and PressTouch
 * use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Guide : MonoBehaviour 
{
    /// <summary>
    /// Current step, from 1 to 6. PressTouch never raises it past 6, so every value it can hold has
    /// a branch in Update.
    /// </summary>
    private int m_indexGuide = 1;

    /// <summary>
    /// Cached in Awake by child name; for each step, Update activates exactly one of these panels
    /// and deactivates the other five.
    /// </summary>
    private Transform m_Lead01;
    private Transform m_Lead02;
    private Transform m_Lead03;
    private Transform m_Lead04;
    private Transform m_Lead05;
    private Transform m_Lead00;

    private float m_Speed = 1f;
    private float m_PosHand;

    private Vector3 m_OnlyTest01;
    private Vector3 m_OnlyTest02;

    /// <summary>
    /// Seconds counted in each stage of step 2's tip sequence; a timer grows only while its stage
    /// is waiting. All of them are zeroed together in PressTouch's final branch, so a later run
    /// replays the sequence from the start.
    /// </summary>
    private float tipOneTimer_Lead01;
    private float tipTwoTimer_Lead01;
    private float tipThreeTimer_Lead01;

    /// <summary>
    /// The same staging timers for step 3's two-image sequence on Lead02.
    /// </summary>
    private float tipOneTimer_Lead02;
    private float tipTwoTimer_Lead02;

    /// <summary>
    /// Delay in seconds between one tip image appearing and the next; the first image of each
    /// sequence waits a fixed 0.2 seconds instead.
    /// </summary>
    private float tipTime = 1f;

    /// <summary>
    /// Child Text whose alpha is switched between 1 and 0 to make it blink.
    /// </summary>
    private Text m_Color;
    private float m_ColorTimeWhite;
    private float m_ColorTimeBlack;
    /// <summary>
    /// The text stays visible for m_StartWhite and hidden for m_StartBlack, so one blink cycle
    /// lasts about one second.
    /// </summary>
    private float m_StartWhite = 0.6f;
    private float m_StartBlack = 0.4f;

    /// <summary>
    /// True while the hidden phase is being timed and the next switch will show the text. Because
    /// it starts true, the text keeps its authored colour for the first 0.4 seconds.
    /// </summary>
    private bool m_Changed = true;

    /// <summary>
    /// Child names must match exactly: transform.Find returns null for a missing child, and later
    /// code dereferences these fields without checks.
    /// </summary>
    private void Awake()
    {
        m_Lead01 = this.transform.Find("Lead01");
        m_Lead02 = this.transform.Find("Lead02");
        m_Lead03 = this.transform.Find("Lead03");
        m_Lead04 = this.transform.Find("Lead04");
        m_Lead05 = this.transform.Find("Lead05");
        m_Lead00 = this.transform.Find("Lead00");

        m_Color = this.transform.Find("Text").GetComponent<Text>();
    }

    private void Update()
    {
        // Blink toggle. While true it waits m_StartBlack and then makes the text visible;
        // otherwise it waits m_StartWhite and then sets alpha to 0.
        if (m_Changed)
        {
            m_ColorTimeBlack += Time.deltaTime;

            if (m_ColorTimeBlack > m_StartBlack)
            {
                m_Color.color = new Color(0.2f, 0.2f, 0.2f);

                // The timer is reset to zero rather than reduced by the threshold, so any
                // overshoot from a long frame is dropped instead of being carried into the next
                // phase.
                m_ColorTimeBlack = 0;
                m_Changed = false;
            }
        }
        else
        {
            m_ColorTimeWhite += Time.deltaTime;

            if (m_ColorTimeWhite > m_StartWhite)
            {
                m_Color.color = new Color(0.2f, 0.2f, 0.2f, 0);

                m_ColorTimeWhite = 0;
                m_Changed = true;
            }
        }
        

        if (GlobalData.Instance.m_FirstLogin == 0 || this.gameObject.activeSelf)
        {
            // Each step branch rewrites all six panel states every frame, so only the current
            // step's panel stays visible, whatever was active before.
            if (m_indexGuide == 1)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);

                m_Lead00.gameObject.SetActive(true);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }
            }

            if (m_indexGuide == 2)
            {
                m_Lead01.gameObject.SetActive(true);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);

                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }

                // Step 2 reveals Lead01's tips in stages: Image0 at about 0.2 seconds, Image after
                // a further tipTime and Image1 after another, so roughly 0.2, 1.2 and 2.2 seconds
                // into the step. Each stage starts counting on the same frame the previous image
                // becomes active.
                if (tipOneTimer_Lead01 < 0.2f)
                {
                    tipOneTimer_Lead01 += Time.deltaTime;
                }
                else
                {
                    // Update never deactivates these images, so they must start inactive; only
                    // PressTouch's final branch hides them again.
                    m_Lead01.transform.Find("Image0").gameObject.SetActive(true);
                }

                if (m_Lead01.transform.Find("Image0").gameObject.activeSelf)
                {
                    if (tipTwoTimer_Lead01 < tipTime)
                    {
                        tipTwoTimer_Lead01 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead01.transform.Find("Image").gameObject.SetActive(true);
                    }
                }

                if (m_Lead01.transform.Find("Image").gameObject.activeSelf)
                {
                    if (tipThreeTimer_Lead01 < tipTime)
                    {
                        tipThreeTimer_Lead01 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead01.transform.Find("Image1").gameObject.SetActive(true);
                    }
                }
            }

            if (m_indexGuide == 3)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(true);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);

                m_Lead00.gameObject.SetActive(false);
                m_PosHand += m_Speed;
                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }

                // Step 3 runs the same staging on Lead02 with two images: Image at about 0.2
                // seconds and Image1 one tipTime later, around 1.2 seconds.
                if (tipOneTimer_Lead02 < 0.2f)
                {
                    tipOneTimer_Lead02 += Time.deltaTime;
                }
                else
                {
                    m_Lead02.transform.Find("Image").gameObject.SetActive(true);
                }

                if (m_Lead02.transform.Find("Image").gameObject.activeSelf)
                {
                    if (tipTwoTimer_Lead02 < tipTime)
                    {
                        tipTwoTimer_Lead02 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead02.transform.Find("Image1").gameObject.SetActive(true);
                    }
                }


            }

            // Steps 4 to 6 only switch the visible panel and add no timed images.
            if (m_indexGuide == 4)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(true);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);

                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }
            }

            if (m_indexGuide == 5)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(true);
                m_Lead05.gameObject.SetActive(false);

                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }
            }

            if (m_indexGuide == 6)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(true);

                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2f;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2f;
                }
            }
        }
    }

    /// <summary>
    /// Each call advances the step by one, and the call made on step 6 ends the guide. Tip progress
    /// on steps 2 and 3 is not cleared when moving on, but hiding the step's panel also hides its
    /// images.
    /// </summary>
    public void PressTouch()
    {
        if (m_indexGuide < 6)
        {
            m_indexGuide++;
        }
        else if (m_indexGuide == 6)
        {
            // Looked up before the m_FirstLogin check but used only inside it, so a missing UI
            // sibling matters only on a first login.
            Transform UI = this.transform.parent.Find("UI");
            Transform gui = this.gameObject.transform;

            // Because the index goes back to 1, the guide restarts at Lead00 the next time this
            // object is shown; Update hides the other panels on its first frame.
            m_indexGuide = 1;

            tipOneTimer_Lead01 = 0;
            tipTwoTimer_Lead01 = 0;
            tipThreeTimer_Lead01 = 0;
            tipOneTimer_Lead02 = 0;
            tipTwoTimer_Lead02 = 0;

            // Hides the images that Update revealed, so a replay stages them again from nothing.
            m_Lead01.transform.Find("Image0").gameObject.SetActive(false);
            m_Lead01.transform.Find("Image").gameObject.SetActive(false);
            m_Lead01.transform.Find("Image1").gameObject.SetActive(false);

            m_Lead02.transform.Find("Image").gameObject.SetActive(false);
            m_Lead02.transform.Find("Image1").gameObject.SetActive(false);

            // Deactivating this object stops Update, which also halts the text blink until the
            // object is shown again.
            gui.gameObject.SetActive(false);


            // Only with m_FirstLogin of 0 does the guide go on to the name input and Start and
            // call DetectionSave before DetectionLoad; otherwise it simply closes.
            if (GlobalData.Instance.m_FirstLogin == 0)
            {
                UI.gameObject.SetActive(true);

                UI.Find("InputName").gameObject.SetActive(true);

                this.transform.parent.Find("Start").gameObject.SetActive(true);

                GlobalData.Instance.DetectionSave();
                GlobalData.Instance.DetectionLoad();
            }
        }
    }
}
