/*
 * Drives the loading screen. Awake caches components from the parent canvas. Update blinks the
 * start button's image, SetProgress moves the slider and swaps the status text, and changeToStart
 * sends the player either to the guide or to the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMgr : MonoBehaviour
{
    private Transform slider;
    private Transform changeToStartBtn;
    private CanvasMgr canMgr;
    private AudioMgr m_AudioMgr;
    private Text progress_Txt;
    private CanvasScaler canvasScaler;
    private float screenScale;
    private Image m_Color;
    private float m_ColorTimeWhite = 0;
    private float m_ColorTimeBlack = 0;
    private float m_StartWhite = 0.6f;
    private float m_StartBlack = 0.4f;
    private bool m_Changed = true;

    private void Awake()
    {
        // Width over height: 1080x1920 gives 0.5625 and keeps the scaler as it is, while 1080x2340
        // gives about 0.46, under the threshold used in changeToStart.
        screenScale = (float)Screen.width / (float)Screen.height;
        canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();
        slider = transform.Find("Slider");
        changeToStartBtn = transform.Find("ChangeToStart");
        m_Color = changeToStartBtn.transform.Find("Image").GetComponent<Image>();
        canMgr = transform.parent.GetComponent<CanvasMgr>();
        progress_Txt = transform.Find("Text").GetComponent<Text>();
        progress_Txt.text = "正在熬制锅底...";
    }

    /// <summary>
    /// Two timers alternate phases. After 0.4 s in one phase the image turns opaque white, and
    /// after 0.6 s in the other it turns transparent, so the blink shows for 0.6 s and hides for
    /// 0.4 s.
    /// </summary>
    private void Update()
    {
        if (m_Changed)
        {
            m_ColorTimeBlack += Time.deltaTime;
            if (m_ColorTimeBlack > m_StartBlack)
            {
                m_Color.color = new Color(1, 1, 1, 1);
                m_ColorTimeBlack = 0;
                m_Changed = false;
            }
        }
        else
        {
            m_ColorTimeWhite += Time.deltaTime;
            if (m_ColorTimeWhite > m_StartWhite)
            {
                m_Color.color = new Color(1, 1, 1, 0);
                m_ColorTimeWhite = 0;
                m_Changed = true;
            }
        }
    }

    /// <summary>
    /// Values below 0.25 leave the current text unchanged. Only an exact 1f hides the text and
    /// reveals the start button, so 0.999 stays in the last text band.
    /// </summary>
    public void SetProgress(float fProgress)
    {
        if (slider == null) return;
        slider.GetComponent<Slider>().value = fProgress;
        if (fProgress >= 0.25f && fProgress < 0.5f)
        {
            progress_Txt.text = "正在准备食材...";
        }
        else if (fProgress >= 0.5f && fProgress < 0.9f)
        {
            progress_Txt.text = "正在铺设桌布...";
        }
        else if (fProgress >= 0.9f && fProgress < 1f)
        {
            progress_Txt.text = "准备完毕,等待客人入座...";
        }
        else if (fProgress == 1f)
        {
            progress_Txt.gameObject.SetActive(false);
            changeToStartBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hands control back to CanvasMgr, starting audio loading before the remaining loads.
    /// </summary>
    public void AnimaOver()
    {
        canMgr.StartLoadAudio();
        canMgr.StartToLoadOthers();
    }

    public void changeToStart()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // A first-login value of 0 shows the guide and leaves this screen active underneath. On
        // very tall screens the scaler is set to match height. SetAsLastSibling draws the guide
        // above its siblings.
        if (GlobalData.Instance.m_FirstLogin == 0)
        {
            if (screenScale < 0.5622189f)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
            Transform guide = transform.parent.Find("Guide");
            guide.gameObject.SetActive(true);
            guide.SetAsLastSibling();
        }
        else
        {
            // Any other value opens the start screen and hides the loading screen.
            transform.parent.Find("Start").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
