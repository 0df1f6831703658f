/*
 * Runs the start-up loading for a Unity canvas and shows its progress on a loading bar.
 * StartLoadAudio sets up the AudioMgr and applies the saved music and sound flags.
 * StartToLoadOthers then starts a coroutine that loads sprites, data tables, player info and UI
 * prefabs in stages. After each stage the coroutine reports counter/10 to the LoadingMgr on the
 * "Loading" child and yields a frame. StartLoadAudio must run first, because only it assigns
 * m_AudioMgr, which the coroutine uses. Update clears the daily ad cap once the saved day number
 * changes.
 */
using UnityEngine;
using System.Collections;

public class CanvasMgr : MonoBehaviour
{
    /// <summary>
    /// The coroutine advances the counter ten times, so the last report is 10/10 = 1.0; adding or
    /// removing a stage means changing this value to match.
    /// </summary>
    const float m_fLoadingNum = 10.0f;        //总共需加载的组件个数
    float m_fLoadingNow;            //目前已加载的

    AudioMgr m_AudioMgr;
    LoadingMgr m_LoadingMgr;

    public CanvasMgr()
    {

    }

    // Use this for initialization
    void Awake()
    {
       
        // Transform.Find looks only at direct children; if no child is named "Loading", Find
        // returns null and GetComponent throws.
        m_LoadingMgr = transform.Find("Loading").GetComponent<LoadingMgr>();

        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
        // The day comparison runs only while the cap is set; with isDailyAds false, Update does
        // nothing.
        if(GlobalData.Instance.isDailyAds)
        {
            // The reset happens once today's day number (days since year 1) differs from the
            // saved "todayDate" value. The new state is then saved right away.
            if ((int)(System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay) != PlayerPrefs.GetInt("todayDate"))
            {
                GlobalData.Instance.dailyAdsCount = 0;
                GlobalData.Instance.isDailyAds = false;
                GlobalData.Instance.SaveplayerInfo();
            }
        }
    }

    public void StartLoadAudio()
    {
        if (m_AudioMgr == null)
        {
            m_AudioMgr = GetComponent<AudioMgr>();
        }

        // Audio loading begins before GlobalData reads the saved flags, which are applied to the
        // manager below.
        m_AudioMgr.LoadAudioBegin();

        GlobalData.Instance.LoadLoud();
        GlobalData.Instance.LoadMusic();
        GlobalData.Instance.DetectionLoad();

        // Only a value of 1 turns music on; any other stored value stops it and is stored as 0.
        if (GlobalData.Instance.m_Music == 1)
        {
            m_AudioMgr.RevertConstCurrentMusic();
            m_AudioMgr.m_Music = 1;

        }
        else
        {
            m_AudioMgr.StopConstCurrentMusic();
            m_AudioMgr.m_Music = 0;
        }

        if (GlobalData.Instance.m_Loud == 1)
        {
            m_AudioMgr.m_Loud = 1;
        }
        else
        {
            m_AudioMgr.m_Loud = 0;
        }
    }

    public void StartToLoadOthers()
    {

        // Starting the coroutine by its name lets StopCoroutine with the same string stop it.
        StartCoroutine("AsynLoadResources");
    }

   

    IEnumerator AsynLoadResources()
    {
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        //让载入画面先渲染

        GlobalData.Instance.LoadFoodSprStart();
        GlobalData.Instance.LoadTitleSpr();
        GlobalData.Instance.LoadFightSpr();
        GlobalData.Instance.LoadChopSpr();

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        m_AudioMgr.LoadAllAudios();

        GlobalData.Instance.LoadSettings();
        GlobalData.Instance.LoadKingof();
        GlobalData.Instance.LoadTaste();
        GlobalData.Instance.LoadTitle();
        GlobalData.Instance.LoadReward();
        GlobalData.Instance.LoadLevel();
        GlobalData.Instance.LoadAI();
        GlobalData.Instance.LoadRank();
        GlobalData.Instance.LoadRandomName();
        GlobalData.Instance.LoadFood();
        GlobalData.Instance.LoadChop();


        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        GlobalData.Instance.LoadplayerInfo();


        // Exactly two ads watched sets the cap, which Update then clears on a new day; any other
        // count, including a count above 2, leaves the cap off.
        if(GlobalData.Instance.dailyAdsCount == 2)
        {
            GlobalData.Instance.isDailyAds = true;
        }
        else
        {
            GlobalData.Instance.isDailyAds = false;
        }

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        LoadUIByName("Fight");
        LoadUIByName("Guide");

        //加载界面
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        LoadUIByName("Game");

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        LoadUIByName("Single");

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        LoadUIByName("Start");

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        LoadUIByName("UI");

        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return null;

        // Runs only after the last UI prefab is loaded, so unused assets from every stage can be
        // freed.
        UnloadResources();

        yield return null;
    }

    /// <summary>
    /// Loads Resources/Prefeb/&lt;name&gt; and names the clone plainly, without the "(Clone)"
    /// suffix, so UnloadUIByName can find it by the same string; the object is parented without
    /// keeping its world position, then its local position and scale are reset. A missing prefab
    /// makes Instantiate throw.
    /// </summary>
    void LoadUIByName(string name, bool bFirst = false)
    {
        GameObject newGameObject = Instantiate(Resources.Load("Prefeb/" + name)) as GameObject;
        newGameObject.transform.name = name;
        newGameObject.transform.SetParent(transform,false);
        newGameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        newGameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        if (bFirst)
        {
            newGameObject.transform.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// Does nothing when no direct child has this name; Unity destroys the object at the end of the
    /// frame.
    /// </summary>
    void UnloadUIByName(string name)
    {
        Transform theTransform = transform.Find(name);
        if (theTransform != null)
        {
            Destroy(theTransform.gameObject);
            theTransform = null;
        }
    }

    void UnloadResources()
    {
        // Frees assets that nothing references anymore, then forces garbage collection passes and
        // waits for finalizers.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();    //等待GC回收完毕
    }
}
