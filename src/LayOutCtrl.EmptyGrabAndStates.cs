/*
 * Switches the button controls of each of two players between a usable and a greyed-out state. It
 * also hides three effect nodes on certain pot items, picks a random name part, and declares the
 * state enums used by the rest of the class. The flags isOneEmpty and isTwoEmpty and the pause
 * timers are shared state. The Chop methods detach the handlers with -=. The Reset methods
 * reattach them with =, so the handlers are restored even after several Chop calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour
{ 
    /// <summary>
    /// For each pot child named "10023", "10024" or "10026" that has children and a non-empty
    /// Food(Clone), it deactivates three named effect nodes. Those nodes sit under "fudong2(Clone)"
    /// when title_Dic[0].ID is 101 and under "fudong(Clone)" otherwise. Children with other names
    /// are left untouched.
    /// </summary>
    void CloseSpParticle()
    {
        for (int i = 0; i < pot.childCount; i++)
        {
            if (pot.GetChild(i).name == "10023" || pot.GetChild(i).name == "10024" || pot.GetChild(i).name == "10026")
            {
                if (pot.GetChild(i).childCount > 0 && pot.GetChild(i).Find("Food(Clone)").childCount > 0)
                {
                    if (title_Dic[0].ID == 101)
                    {
                        pot.GetChild(i).transform.Find("Food(Clone)").Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                    }
                    else
                    {
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                        pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends player one's locked state by clearing the flag and the pause timer. Using = instead of
    /// += replaces any delegates on onDown and onUp, so repeated resets never stack duplicate
    /// handlers. Full white shows the buttons are live again.
    /// </summary>
    void ResetChopEmptyOne()
    {
        isOneEmpty = false;
        emptyOnePauseTimer = 0;
        EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnD.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnW.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Locks player one's A, D and W buttons by removing one subscription of each handler. The 0.5
    /// grey tint marks them as unusable until ResetChopEmptyOne assigns the handlers again.
    /// </summary>
    void ChopEmptyOne()
    {
        isOneEmpty = true;
        EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>
    /// Same lock as ChopEmptyOne, applied to player two's buttons and isTwoEmpty.
    /// </summary>
    void ChopEmptyTwo()
    {
        isTwoEmpty = true;
        EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
        btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>
    /// Undoes ChopEmptyTwo: it clears isTwoEmpty and emptyTwoPauseTimer, assigns the handlers to
    /// the 2P buttons with = and restores their full white color.
    /// </summary>
    void ResetChopEmptyTwo()
    {
        isTwoEmpty = false;
        emptyTwoPauseTimer = 0;
        EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;
        btnA_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnD_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnW_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Returns either the prefix or the suffix of one randomly chosen entry, according to isPrefix.
    /// </summary>
    private string GetRandomName(bool isPrefix)
    {
        string _name = null;
        // The integer overload of Random.Range excludes its upper bound, so a count of 5 yields an
        // index from 0 to 4. This assumes the entries are keyed 0 to Count-1.
        int _random = UnityEngine.Random.Range(0, GlobalData.Instance.m_RandomName_Dic.Count);
        if (isPrefix)
        {
            _name = GlobalData.Instance.m_RandomName_Dic[_random].prefix;
        }
        else
        {
            _name = GlobalData.Instance.m_RandomName_Dic[_random].suffix;
        }
        return _name;
    }

    /// <summary>
    /// The three cook-state enums have the same four members but are separate types, so states of
    /// the two players and the sp food cannot be mixed by accident.
    /// </summary>
    private enum FoodOneCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }

    private enum FoodSpCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }

    private enum FoodTwoCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver
    }

    /// <summary>
    /// Per-player outcome states; noResult is the value for no outcome.
    /// </summary>
    private enum LevelResultOne
    {
        chibao,
        chiwan,
        over,
        noResult
    }

    private enum LevelResultTwo
    {
        chibao,
        chiwan,
        over,
        noResult
    }

    private enum OneBack
    {
        backStart,
        backing,
        backOver,
        normal
    }

    private enum ResetOne
    {
        reset,
        resetOver
    }

    private enum ResetTwo
    {
        reset,
        resetOver
    }

    /// <summary>
    /// States of the serving flow, from match through close.
    /// </summary>
    private enum ServingMgr
    {
        match,
        firstStart,
        start,
        stop,
        close
    }

    private enum SpMgr
    {
        havoc,
        vomitMy,
        vomitRival,
        idle,
        changeMy,
        changeRival
    }

    private enum TwoBack
    {
        backStart,
        backing,
        backOver,
        normal
    }
}
