/*
 * Runs an unlock popup: Awake finds the audio manager, and either a CollectionCtrl or a UICtrl,
 * from the parent hierarchy, and Start plays the unlock sound and, for menu or UI parents, a food
 * sound chosen from the intro sprite's name. Update fires the Animator's Open trigger every frame
 * until WindowClose switches to endTween, then fires Close and, once the close animation has
 * shrunk the window to zero scale, resets its scale and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockWindowCtrl : MonoBehaviour {

    Animator tweenWindow;
    CollectionCtrl m_CollCtrl;
    AudioMgr m_AudioMgr;
    UICtrl m_UICtrl;

    TweenCtrl tweenCtrl;
    enum TweenCtrl
    {
        startTween,
        endTween,
        idle
    }

    private void Awake()
    {
        tweenWindow = transform.GetComponent<Animator>();
        // Under one of these four tagged parents the audio manager sits two levels above the
        // CollectionCtrl, while under a grandparent named UI it sits on the UICtrl's parent.
        if (transform.parent.CompareTag("Menu") || transform.parent.CompareTag("Theme") || transform.parent.CompareTag("Chopsticks") || transform.parent.CompareTag("Rival"))
        {
            m_CollCtrl = transform.parent.GetComponent<CollectionCtrl>();
            m_AudioMgr = m_CollCtrl.transform.parent.parent.GetComponent<AudioMgr>();
        }

        if (transform.parent.parent.name == "UI")
        {
            m_UICtrl = transform.parent.parent.GetComponent<UICtrl>();
            m_AudioMgr = m_UICtrl.transform.parent.GetComponent<AudioMgr>();
        }
    }

    private void Start()
    {
        // 播放解锁
        tweenCtrl = TweenCtrl.startTween;
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Unlock);
        if (transform.parent.CompareTag("Menu"))
        {
            // Sprite names hold the food id in all but their last digit, so integer division turns
            // "123456" into 12345.
            m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(transform.Find("IntroImage").GetComponent<Image>().sprite.name) / 10);
        }

        if (transform.parent.parent.name == "UI")
        {
            m_UICtrl.singlePanel.SetAsLastSibling();
            string name = transform.Find("IntroImage").GetComponent<Image>().sprite.name;
            // Only six-character names whose id is a key in the food dictionary play a sound.
            if (name.Length == 6 && GlobalData.Instance.m_Food_Dic.ContainsKey(int.Parse(name) / 10))
            {
                m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(name) / 10);
            }
        }

    }

    void Update ()
    {
        switch (tweenCtrl)
        {
            case TweenCtrl.startTween:
                if (m_CollCtrl != null)
                {
                    // Keeps the background directly beneath this window in sibling order.
                    m_CollCtrl.backGround.SetSiblingIndex(transform.GetSiblingIndex() - 1);
                }
                tweenWindow.SetTrigger("Open");
                break;
            case TweenCtrl.endTween:
                tweenWindow.SetTrigger("Close");
                // Close is fired on every frame until the animation has scaled the window to zero.
                if (transform.localScale == Vector3.zero)
                {
                    if (m_CollCtrl != null)
                    {
                        m_CollCtrl.backGround.SetAsFirstSibling();
                    }
                    transform.localScale = Vector3.one;
                    tweenCtrl = TweenCtrl.idle;
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                }
                break;
            case TweenCtrl.idle:
                break;
            default:
                break;
        }

        if (transform.parent.parent.name == "UI")
        {
            if (!transform.parent.Find("Unlock(Clone)").gameObject.activeSelf)
            {
                m_UICtrl.singlePanel.SetAsFirstSibling();
            }
        }
    }

    // 解锁窗口关闭按钮
    public void WindowClose()
    {
        tweenCtrl = TweenCtrl.endTween;
        if (transform.parent.CompareTag("Menu") || transform.parent.CompareTag("Theme") || transform.parent.CompareTag("Chopsticks") || transform.parent.CompareTag("Rival"))
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        }

        if (transform.parent.parent.name == "UI")
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        }
    }
}
