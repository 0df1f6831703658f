/*
 * Handles the two players' on-screen A, D and W buttons, the special-food skills that disable or
 * swap one player's buttons, and several reset and lobby helpers. OnButtonDown and OnButtonUp turn
 * pointer events into per-player flags (pressed, released-edge, chop loosen and push state) that
 * other code reads. A/D and W block each other through the press* fields. Skill applies an effect
 * to the opponent of whoever threw the food: it either unhooks and greys that opponent's buttons
 * or swaps their A and D button references, and ResetChop undoes whichever side is active.
 * ResetWhenBackToMain rehooks all six buttons and clears fight, throw and audio state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Registered as the onDown handler of all six buttons. It compares the pressed object with
    /// each button reference, so after Skill 10026 swaps btnA and btnD the physical left button
    /// sets the D flag. A and D are ignored while that player's pressW (pressUp for player two) is
    /// set. W is ignored while that player's pressA/pressD (pressLeft/pressRight) is set, so a grab
    /// and a sideways move never start together.
    /// </summary>
    private void OnButtonDown(GameObject go)
    {
        if (go == btnA.gameObject && !pressW)
        {
            isAPressed = true;
        }

        if (go == btnA_2P.gameObject && !pressUp)
        {
            isAPressed_2P = true;
        }

        if (go == btnD.gameObject && !pressW)
        {
            isDPressed = true;
        }

        if (go == btnD_2P.gameObject && !pressUp)
        {
            isDPressed_2P = true;
        }

        if (go == btnW.gameObject && !pressA && !pressD)
        {
            isWPressed = true;
        } 

        if (go == btnW_2P.gameObject && !pressLeft && !pressRight)
        {
            
            isWPressed_2P = true;
        }
	}

	/// <summary>
	/// Release handler. An A or D release clears the held flag and raises an isXPressedUp edge
	/// flag, which stays set until other code consumes it. A W release uses the same guard as in
	/// OnButtonDown, so lifting W while pressA or pressD is set changes nothing.
	/// </summary>
	private void OnButtonUp(GameObject go)
	{
		if (go == btnA.gameObject)
		{
			isAPressed = false;
			isAPressedUp = true;
		}

		if (go == btnA_2P.gameObject)
		{
			isAPressed_2P = false;
			isAPressedUp_2P = true;
		}

		if (go == btnD.gameObject)
		{
			isDPressed = false;
			isDPressedUp = true;
		}

		if (go == btnD_2P.gameObject)
		{
			isDPressed_2P = false;
			isDPressedUp_2P = true;
		}

        if (go == btnW.gameObject && !pressA && !pressD)
		{
            if (!todoOther)
            {
                isChopOneMoving = true;
                m_AudioMgr.StopLoosenOneCurrentMusic();
                isWPressed = false;
                pressW = false;
                // isPressWRelease is consumed once here. With isResetOne set, the grab timer
                // restarts at zero and isPush_One is raised. Otherwise the chopstick enters its
                // loosen phase. In both cases the loosen timer starts again from 0.
                if (isPressWRelease)
                {
                    isPressWRelease = false;
                    if (isResetOne)
                    {
                        isLoosenOneChop = false;
                        Chop_One_T = 0f;
                        if (Chop_One_T == 0f)
                            isPush_One = true;
                        isResetOne = false;
                    }
                    else
                    {
                        isLoosenOneChop = true;
                    }
                    ChopOne_Loosen_Time = 0.0f;
                }
            }else
            {
                isWPressed = false;
                pressW = false;
                isLoosenOneChop = false;
            }
		}

        // Mirror of the W branch above for player two, using pressUp, pressLeft/pressRight and the
        // Two fields.
        if (go == btnW_2P.gameObject && !pressLeft && !pressRight)
		{
            if (!todoOther)
            {
                isChopTwoMoving = true;
                m_AudioMgr.StopLoosenTwoCurrentMusic();
                isWPressed_2P = false;
                pressUp = false;
                if (isPressUpRelease)
                {
                    isPressUpRelease = false;
                    if (isResetTwo)
                    {
                        isLoosenTwoChop = false;
                        Chop_Two_T = 0f;
                        if (Chop_Two_T == 0f)
                            isPush_Two = true;
                        isResetTwo = false;
                    }else
                    {
                        isLoosenTwoChop = true;
                    }
                    ChopTwo_Loosen_Time = 0.0f;
                }
            }else
            {
                isWPressed_2P = false;
                pressUp = false;
                isLoosenTwoChop = false;
            }
		}
	}

    /// <summary>
    /// Returns the match state to its starting values. Handlers are attached with '=' rather than
    /// '+=', which replaces any other delegates on those events and keeps a handler from being
    /// added twice however often this runs. Buttons greyed by Skill are set back to full white.
    /// </summary>
    public void ResetWhenBackToMain()
    {
        OneBeatk = false;
        TwoBeatk = false;
        EatChopOne = false;
        EatChopTwo = false;
        EatSpOne = false;
        EatSpTwo = false;
        fight = false;
        isGetHit = false;
        isHit = false;
        isPressUpRelease = false;
        isPressWRelease = false;
        isAPressed = false;
        isAPressedUp = false;
        isAPressed_2P = false;
        isAPressedUp_2P = false;
        isDPressed = false;
        isDPressedUp = false;
        isDPressed_2P = false;
        isDPressedUp_2P = false;
        isWPressed = false;
        isWPressed_2P = false;
        isCountDown_Three = true;
        isCountDown_Two = true;
        isCountDown_One = true;
        isCountDown_Zero = true;
        isGetTipChance = false;

        // Player two's chopsticks are rotated 180 degrees about Z, so they face player one's from
        // the opposite side.
        ChopsticksOne.transform.position = One_origin;
        ChopsticksTwo.transform.position = Two_origin;
        ChopsticksOne.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        ChopsticksTwo.transform.eulerAngles = new Vector3(0f, 0f, 180f);
        LevelResultTransOne.gameObject.SetActive(false);
        LevelResultTransTwo.gameObject.SetActive(false);

        EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;
        btnA_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnD_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnW_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnD.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnW.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        EatSpOne = false;
        throwOneTimer = 0.0f;
        isOneThrow = false;
        isThrowFood_One = false;
        isCreateThrowOne = false;
        isGetSpMiss = false;
        throwFoodOne = null;

        isActiveThrow_One = false;
        isResetThrow_One = false;

        isActiveThrow_Two = false;
        isResetThrow_Two = false;

        EatSpTwo = false;
        isTwoThrow = false;
        throwTwoTimer = 0.0f;
        isThrowFood_Two = false;
        isCreateThrowTwo = false;
        isMyEatsp = false;
        isGetSpMiss_Two = false;
        throwFoodTwo = null;

        // Stops every constant audio source that is playing except the Click one. ToList copies
        // the matching pairs before ForEach walks them.
        m_AudioMgr.m_ConstSourceMap.Where(x => x.Key != MusicType.Click).ToList().ForEach(x => { if(x.Value.isPlaying) x.Value.Stop(); });

        isOneThrow = false;
        isThrowFood_One = false;
        isCreateThrowOne = false;
        isGetSpMiss = false;
        throwOneTimer = 0f;
        throwFoodOne = null;
    }

    /// <summary>
    /// Both helpers forward to m_PoorMgr. DoubleDespawn hands back one spawned Transform, and
    /// DoubleDespawnAll returns everything.
    /// </summary>
    public void DoubleDespawnAll()
    {
        m_PoorMgr.DespawnAll();
    }
    public void DoubleDespawn(Transform item)
    {
        m_PoorMgr.Despawn(item);
    }
    /// <summary>
    /// Called when play resumes after a pause. A player whose grab timer is above zero is forced
    /// straight into the loosen and push-back phase, with W and S released. A timer of exactly 0
    /// leaves that player untouched.
    /// </summary>
    public void ResetWhenPauseContinue()
    {
        if (Chop_One_T > 0f)
        {
            isLoosenOneChop = true;
            ChopOne_Loosen_Time = 0.0f;
            isPush_One = true;
            jiaquOne = true;
            isWPressed = false;
            pressS = false;
            pressW = false;
        }

        if (Chop_Two_T > 0f)
        {
            isLoosenTwoChop = true;
            ChopTwo_Loosen_Time = 0.0f;
            isPush_Two = true;
            jiaquTwo = true;
            isWPressed_2P = false;
            pressDown = false;
            pressUp = false;
        }
    }


    /// <summary>
    /// Applies a special food's effect to the opponent of the player whose thrown food is active:
    /// isThrowFood_One targets player two, and isThrowFood_Two targets player one. If both are set,
    /// only player one's throw is handled. An unknown ID, or no active throw, changes nothing. Each
    /// branch destroys the thrown food, raises the victim's isXEatsp flag (which ResetChop later
    /// reads) and sets spMgr.
    /// </summary>
    private void Skill(int ID)
    {
        switch (ID)
        {
            // 10023 gives the victim a 3-second vomitTime and shows the hei overlay. It then
            // unhooks the victim's three buttons and greys them to half brightness, so the victim
            // has no button input until ResetChop rehooks them.
            case 10023:
                if (isThrowFood_One)
                {
                    if (isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    vomitTime = 3f;
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    Destroy(throwFoodOne.gameObject);
                    heiRival.gameObject.SetActive(true);
                    // The victim's chopsticks snap back to the start point and their input flags
                    // clear, unless now_Two or EatSpTwo is set. In that case the chopsticks keep
                    // their current position and state.
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0f, 0f, twoEular);
                    }
                    spMgr = SpMgr.vomitRival;

                    // '-=' removes only this handler. The '=' assignments in ResetChop and
                    // ResetWhenBackToMain put it back.
                    EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
                    btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);

                }

                else if (isThrowFood_Two)
                {
                    if (isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    vomitTime = 3f;
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    Destroy(throwFoodTwo.gameObject);
                    heiMy.gameObject.SetActive(true);
                    // Same snap-back for player one. This side also sets isLoosenOneChop, so the
                    // reset chopstick starts in its loosen phase.
                    if (!now_One && !EatSpOne)
                    {
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        pressW = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;
                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0f, 0f, oneEular);
                    }
                    spMgr = SpMgr.vomitMy;

                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                }

                break;

            // 10024 works like 10023 but sets a 3-second havocTime and shows no overlay. Both
            // directions set spMgr to havoc.
            case 10024:
                if (isThrowFood_One)
                {
                    if(isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    havocTime = 3.0f;
                    Destroy(throwFoodOne.gameObject);
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0f, 0f, twoEular);
                    }
                    spMgr = SpMgr.havoc;

                    EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
                    btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);

                }

                else if(isThrowFood_Two)
                {
                    if (isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    havocTime = 3.0f;
                    Destroy(throwFoodTwo.gameObject);
                    if (!now_One && !EatSpOne)
                    {
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;
                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0f, 0f, oneEular);
                    }
                    spMgr = SpMgr.havoc;

                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                }
                break;

            // 10026 lasts 10 seconds (changeTime) and leaves the buttons live, but swaps the A and
            // D references. btnD_2P now holds the object named ButtonA and btnA_2P the one named
            // ButtonD, so the handlers' identity checks read each press as the opposite direction.
            // isChange tells ResetChop to swap them back instead of rehooking.
            case 10026:
                if (isThrowFood_One)
                {
                    if (isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    isChange = true;
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    changeTime = 10f;
                    Destroy(throwFoodOne.gameObject);
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0f, 0f, twoEular);
                    }
                    spMgr = SpMgr.changeMy;

                    btnD_2P = wasd_2P.transform.Find("ButtonA").GetComponent<Button>();
                    btnA_2P = wasd_2P.transform.Find("ButtonD").GetComponent<Button>();
                }
                else if (isThrowFood_Two)
                {
                    if (isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    isChange = true;
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    changeTime = 10f;
                    Destroy(throwFoodTwo.gameObject);
                    if (!now_One && !EatSpOne)
                    {
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;
                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0f, 0f, oneEular);
                    }
                    spMgr = SpMgr.changeMy;

                    // Same swap for player one's buttons. Both directions set spMgr to changeMy.
                    btnA = wasd.transform.Find("ButtonD").GetComponent<Button>();
                    btnD = wasd.transform.Find("ButtonA").GetComponent<Button>();
                }

                break;
        }
    }

    /// <summary>
    /// Ends whichever special-food effect is active, checking player two's side first. If both
    /// flags are set, only player two is restored on this call. The victim's grab timer and loosen
    /// state are cleared, jiaqu is set true and missTip is raised. With isChange clear, the
    /// victim's handlers are reattached with '=' and the buttons return to white. With isChange
    /// set, the A/D references are looked up again by name, which undoes Skill 10026's swap.
    /// </summary>
    public void ResetChop()
    {
        if (isRivalEatsp)
        {
            missTip = true;
            isRivalEatsp = false;
            isThrowFood_One = false;
            Chop_Two_T = 0.0f;
            pressUp = false;
            isCreateThrowOne = false;
            isGetSpMiss = false;
            jiaquTwo = true;
            ChopTwo_Loosen_Time = 0.0f;
            isLoosenTwoChop = false;
            lvRival.gameObject.SetActive(false);
            heiRival.gameObject.SetActive(false);
            if (!isChange)
            {
                EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;

                btnA_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                btnD_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                btnW_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                // The held left/right flags are cleared as well, so a direction pressed during the
                // swap does not carry over once the references are restored.
                isChange = false;
                pressLeft = false;
                pressRight = false;
                isAPressed_2P = false;
                isDPressed_2P = false;
                btnA_2P = wasd_2P.transform.Find("ButtonA").GetComponent<Button>();
                btnD_2P = wasd_2P.transform.Find("ButtonD").GetComponent<Button>();
            }
        }

        else if(isMyEatsp)
        {
            missTip = true;
            isMyEatsp = false;
            isGetSpMiss_Two = false;
            ChopOne_Loosen_Time = 0.0f;
            Chop_One_T = 0.0f;
            pressW = false;
            lvMy.gameObject.SetActive(false);
            heiMy.gameObject.SetActive(false);
            jiaquOne = true;
            isLoosenOneChop = false;
            isCreateThrowTwo = false;
            if (!isChange)
            {
                EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;

                btnA.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                btnD.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                btnW.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                isChange = false;
                pressA = false;
                pressD = false;
                isAPressed = false;
                isDPressed = false;
                btnD = wasd.transform.Find("ButtonD").GetComponent<Button>();
                btnA = wasd.transform.Find("ButtonA").GetComponent<Button>();
            }
        }
	}

    /// <summary>
    /// Takes an emote from the pool under the "Game" key, places it and sets its sprite. Emotion
    /// puts it at (-475, 413) and EmotionMy at (328, -413), on opposite corners of the parent.
    /// </summary>
    private void Emotion(Sprite emotion)
    {
        Transform emote = m_PoorMgr.SpawnEmotion("Game");
        emote.localPosition = new Vector3(-475f, 413f, 0f);
        emote.localScale = Vector3.one;
        emote.GetComponent<Image>().sprite = emotion;
        emote.gameObject.SetActive(true);
    }
    private void EmotionMy(Sprite emotion)
    {
        Transform emote = m_PoorMgr.SpawnEmotionMy("Game");
        emote.localPosition = new Vector3(328f, -413f, 0f);
        emote.localScale = Vector3.one;
        emote.GetComponent<Image>().sprite = emotion;
        emote.gameObject.SetActive(true);
    }

    /// <summary>
    /// Picks a random AI entry for the blue slot. Random.Range with ints excludes the upper bound,
    /// so with 6 entries it draws a key from 5000 to 5005. This relies on the keys running from
    /// 5000 without gaps. The name and the icon come from separate draws, so one call can show a
    /// name and an icon from different entries.
    /// </summary>
    private void SelectBlueRival()
    {
        blueName.text = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].name_CN;
        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
        blueAvatar.preserveAspect = true;
    }

    /// <summary>
    /// Same draws as SelectBlueRival, for the red slot.
    /// </summary>
    private void SelectRedRival()
    {
        redName.text = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].name_CN;
        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
        redAvatar.preserveAspect = true;
    }

    /// <summary>
    /// Sets isBlueSelect, then calls SelectBlueRival at once and every 0.05 seconds (20 times a
    /// second) until the invoke is cancelled. Unity finds the method by its name string, so
    /// renaming SelectBlueRival breaks this without a compile error.
    /// </summary>
    public void StartBlueRivalInvoke()
    {
        isBlueSelect = true;
        InvokeRepeating("SelectBlueRival", 0f, 0.05f);
    }

    /// <summary>
    /// Red counterpart of StartBlueRivalInvoke, with the same string-name dependency on
    /// SelectRedRival.
    /// </summary>
    public void StartRedRivalInvoke()
    {
        isRedSelect = true;
        InvokeRepeating("SelectRedRival", 0f, 0.05f);
    }

    /// <summary>
    /// RedReady and BlueReady only swap that slot's image to the ready sprite.
    /// </summary>
    public void RedReady()
    {
        redReady.sprite = ready;
    }

    public void BlueReady()
    {
        blueReady.sprite = ready;
    }

    /// <summary>
    /// Maps a combo count to its bonus from the settings. Counts 1 and 2 give 0. Counts 3, 4 and 5
    /// give combo1_Bonus, combo2_Bonus and combo3_Bonus. Anything else, including 0, negatives and
    /// counts above 5, falls to default and returns 0. For example, combo 4 returns combo2_Bonus,
    /// and combo 6 returns 0.
    /// </summary>
    private int ComboValue(int combo)
    {
        int comboValue = 0;
        switch (combo)
        {
            case 1:
                comboValue = 0;
                break;
            case 2:
                comboValue = 0;
                break;
            case 3:
                comboValue = GlobalData.Instance.m_SettingInfo.combo1_Bonus;
                break;
            case 4:
                comboValue = GlobalData.Instance.m_SettingInfo.combo2_Bonus;
                break;
            case 5:
                comboValue = GlobalData.Instance.m_SettingInfo.combo3_Bonus;
                break;
            default:
                break;
        }
        return comboValue;
    }
}
