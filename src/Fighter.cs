/*
 * Runs a two-sided tap contest on a UI slider. sco_value starts at 0.5; PressOneButton lowers the
 * slider and PressTwoButton raises it, each step being 0.02 plus a chop's fightBonus from
 * GlobalData. OnEnable looks up child objects and the sibling Start, Single and Game managers, and
 * in single mode starts a coroutine that presses for the computer. Presses count only after
 * StartFight sets isStartFight on a manager, and OnDisable clears that flag again. Update shows a
 * tap particle where each touch begins, red for the lower half and green for the upper half.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fighter : MonoBehaviour {

    /// <summary>
    /// A copy of the slider value, taken after each counted press; the 0 and 1 guards in the press
    /// methods read this copy.
    /// </summary>
    [HideInInspector] public float sco_value;

    private Transform fightingBar;
    private Animator fightingAnima;
    private Transform fightingPartical;

    private SingleMgr m_Single;
    private LayOutCtrl m_Double;
    private MainStart mstart;

    private Transform tapParticle_Green;
    private Transform tapParticle_Red;
    private Transform RedFight, BlueFight;

    /// <summary>
    /// Counts the computer's pushes in the current cycle; AIPressButton resets it to 0 on the
    /// skipped interval.
    /// </summary>
    private int AIpressEmpty;
    /// <summary>
    /// The 0.5 default is replaced in OnEnable by the level's fightClick when single mode is on.
    /// </summary>
    private float AIpressInterval = 0.5f;

    private void OnEnable()
    {
        tapParticle_Green = transform.Find("dianjilv");
        tapParticle_Red = transform.Find("dianjihong");

        RedFight = transform.Find("RedText");
        BlueFight = transform.Find("BlueText");

        // Every enable resets the bar to the midpoint, so each contest starts even.
        sco_value = 0.5f;                                           //初始化力量值
        fightingBar = transform.Find("Slider");
        fightingBar.GetComponent<Slider>().value = sco_value;
        fightingAnima = fightingBar.GetComponent<Animator>();
        fightingPartical = transform.Find("duijue");
        // Expects siblings named Start, Single and Game under the same parent.
        mstart = transform.parent.Find("Start").GetComponent<MainStart>();
        m_Single = transform.parent.Find("Single").GetComponent<SingleMgr>();
        m_Double = transform.parent.Find("Game").GetComponent<LayOutCtrl>();

        RedFight.gameObject.SetActive(true);

        if (mstart.doublemodel)
        {
            BlueFight.gameObject.SetActive(true);
        }

        if (mstart.singlemodel)
        {
            // Set before the coroutine starts, so its first wait already uses the level's
            // interval.
            AIpressInterval = m_Single.level_Dic[m_Single.currentLevel_ID].fightClick;
            StartCoroutine("AIPressButton");
        }

        // The duijue effect appears 0.2 seconds after enable.
        Invoke("FightingTip",0.2f);
    }

    private void OnDisable()
    {
        tapParticle_Green.gameObject.SetActive(false);
        tapParticle_Red.gameObject.SetActive(false);
        RedFight.gameObject.SetActive(false);
        fightingPartical.gameObject.SetActive(false);

        if (mstart.doublemodel)
        {
            m_Double.isStartFight = false;
            BlueFight.gameObject.SetActive(false);
        }

        if (mstart.singlemodel)
        {
            m_Single.isStartFight = false;
        }

        // A coroutine started by its name string has to be stopped by that same string.
        StopCoroutine("AIPressButton");
    }

    IEnumerator AIPressButton()
    {
        while (true)
        {
            // The computer pushes fightClick_Empty times and then skips one interval while the
            // counter resets. With 3 and AIpressInterval 0.5, that makes three pushes every 2 seconds.
            if (AIpressEmpty < m_Single.level_Dic[m_Single.currentLevel_ID].fightClick_Empty)
            {
                AIpressEmpty ++;
                PressTwoButton();
                
                if (m_Single.isStartFight)
                {
                    // The computer's taps show at a fixed spot near the top, because Update draws
                    // no green particle for touches in single mode.
                    tapParticle_Green.localPosition = new Vector3(0, 480, -110);
                    tapParticle_Green.gameObject.SetActive(true);
                    tapParticle_Green.transform.GetComponent<ParticleSystem>().Play();
                }
            }
            else
            {
                AIpressEmpty = 0;
            }
            yield return new WaitForSeconds(AIpressInterval);
        }
    }

    private void FightingTip()
    {
        fightingPartical.gameObject.SetActive(true);
    }

    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++) {

            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began) {

                // These scale screen pixels to a 750 by 1334 layout centred on the screen. On a
                // 1080-wide screen scaleX is about 0.694, so a touch at x = 1080 maps to 375, the right
                // edge.
                float scaleX = 750.0f / Screen.width;
                float scaleY = 1334.0f / Screen.height;

                // Touch y counts up from the bottom of the screen, so this branch is the lower
                // half, and a touch exactly on the midline counts as red.
                if (touch.position.y <= Screen.height * 0.5f) {
                    
                
                    // The red particle sits 60 units above the touch, and the green one sits 60
                    // units below it.
                    tapParticle_Red.localPosition = new Vector3((touch.position.x - Screen.width * 0.5f) * scaleX, 
                                                                (touch.position.y - Screen.height * 0.5f) * scaleY + 60.0f,-200);
                    tapParticle_Red.gameObject.SetActive(true);
                    tapParticle_Red.transform.GetComponent<ParticleSystem>().Play();
                }
                else if (touch.position.y > Screen.height * 0.5f && !mstart.singlemodel) {
             
                    tapParticle_Green.localPosition = new Vector3((touch.position.x - Screen.width * 0.5f) * scaleX, 
                                                                  (touch.position.y - Screen.height * 0.5f) * scaleY - 60.0f,-200);
                    
                    tapParticle_Green.gameObject.SetActive(true);
                    tapParticle_Green.transform.GetComponent<ParticleSystem>().Play();
                }
            }
        }

    }

    public void PressOneButton()
    {
        // Either manager's flag is enough, whichever mode is on.
        if (m_Double.isStartFight || m_Single.isStartFight)
        {
            if (sco_value > 0.0f)
            {
                if (mstart.singlemodel)
                {
                    // The player's chop bonus speeds this side up. With a fightBonus of 0.01, each
                    // tap moves 0.03, so about 17 taps take the bar from 0.5 to 0.
                    fightingBar.GetComponent<Slider>().value -= (0.02f + GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].fightBonus);
                }
                else if (mstart.doublemodel)
                {
                    fightingBar.GetComponent<Slider>().value -= (0.02f + GlobalData.Instance.m_Chop_Dic[m_Double.redChopId].fightBonus);
                }
           
                fightingAnima.SetTrigger("Add");
                sco_value = fightingBar.GetComponent<Slider>().value;
            }
        }
    }

    public void PressTwoButton()
    {
        if (m_Double.isStartFight || m_Single.isStartFight)
        {
            if (sco_value < 1.0f)
            {
                if (mstart.singlemodel)
                {
                    // In single mode, the raising side uses the chop set by the current level's
                    // chop_ID, not the player's chop.
                    fightingBar.GetComponent<Slider>().value += (0.02f + GlobalData.Instance.m_Chop_Dic[m_Single.level_Dic[m_Single.currentLevel_ID].chop_ID].fightBonus);
                }
                else if (mstart.doublemodel)
                {
                    fightingBar.GetComponent<Slider>().value += (0.02f + GlobalData.Instance.m_Chop_Dic[m_Double.blueChopId].fightBonus);
                }
           
                fightingAnima.SetTrigger("Add");
                sco_value = fightingBar.GetComponent<Slider>().value;
            }
        }
    }

    /// <summary>
    /// Until this runs, neither press method changes the bar.
    /// </summary>
    public void StartFight()                                            //点击开始游戏
    {
        if (mstart.doublemodel)
        {
            m_Double.isStartFight = true;
        }

        if (mstart.singlemodel)
        {
            m_Single.isStartFight = true;
        }
    }

}
