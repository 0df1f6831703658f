/*
 * Forwards parameterless calls on a child object to a manager component on its parent, chosen by
 * the parent's name: SingleMgr under "Single", LayOutCtrl under "Game", Fighter under "Fight".
 * Start caches the matching component, and most methods fetch it again before use, so they work
 * even if called before Start. The gold methods display a value clamped to 99999 through
 * SingleMgr.ShowGoldNumber.
 */
using UnityEngine;

public class AnimationEventMgr : MonoBehaviour {
    SingleMgr m_singleMgr;

    //double game
    LayOutCtrl m_doubleMgr;

    //无间断连击
    Fighter m_Fighter;

    void Start()
    {
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
        }
        if (this.transform.parent.name == "Game")
        {
            this.m_doubleMgr = this.transform.parent.GetComponent<LayOutCtrl>();
        }
        if (this.transform.parent.name == "Fight")
        {
            this.m_Fighter = this.transform.parent.GetComponent<Fighter>();
        }
    }

    public void AddGold()
    {
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
        }
        // Shows the sum of current and added gold when it lies in 0..99999; any other sum,
        // including a negative one, shows 99999. Example: 99990 + 20 = 100010, so 99999 is shown.
        if (m_singleMgr.curPlayerGold + m_singleMgr.addGold >= 0 && m_singleMgr.curPlayerGold + m_singleMgr.addGold <= 99999)
        {
            m_singleMgr.ShowGoldNumber(m_singleMgr.curPlayerGold + m_singleMgr.addGold);
        }
        else
        {
            m_singleMgr.ShowGoldNumber(99999);
        }

    }

    public void WinResualtAddGold()
    {
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
        }
        // Same clamp as AddGold, but applied to the stored player gold in GlobalData rather than
        // to a pending sum.
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            m_singleMgr.ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            m_singleMgr.ShowGoldNumber(99999);
        }
    }

    public void FailResualtAddGold()
    {
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
        }
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            m_singleMgr.ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            m_singleMgr.ShowGoldNumber(99999);
        }

    }

    public void MissOver()
    {
        // Hands this object's own transform to the parent manager's despawn method; under any
        // other parent name nothing happens. The component is fetched only when none is cached
        // yet.
        if (this.transform.parent.name == "Single")
        {
            if (this.m_singleMgr == null)
            {
                this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
            }
            m_singleMgr.SingleDespawn(this.transform);

        }
        else if (this.transform.parent.name == "Game")
        {
            if (this.m_doubleMgr == null)
            {
                this.m_doubleMgr = this.transform.parent.GetComponent<LayOutCtrl>();
            }
            m_doubleMgr.DoubleDespawn(this.transform);
        }


    }

    public void MissOverSP()
    {
    }

    public void FuzhuOver()
    {
        // Hides this object instead of passing it to a manager for despawning.
        gameObject.SetActive(false);
    }

    public void StartFight()
    {
        if (this.transform.parent.name == "Fight")
        {
            this.m_Fighter = transform.parent.GetComponent<Fighter>();
        }
        this.m_Fighter.StartFight();
    }

    public void MatchOver()
    {
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr = this.transform.parent.GetComponent<SingleMgr>();
        }
        // Starts the rival only when the parent is named "Single".
        if (this.transform.parent.name == "Single")
        {
            this.m_singleMgr.StartRivalInvoke();
        }

    }
}
