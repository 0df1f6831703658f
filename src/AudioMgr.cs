/*
 * Loads audio clips from Resources under "Audios/" and gives each clip its own AudioSource on this
 * GameObject, so several sounds can play at once. Named clips are keyed by MusicType in
 * m_ConstSourceMap, and food clips by ids 10000 to 10025 in two maps, one per folder.
 * LoadAudioBegin starts the DynamicEffectTime coroutine and loads the title, in-game and extend
 * tracks; LoadAllAudios loads the remaining effects and food clips. Play methods need the type
 * loaded and a flag equal to 1, and otherwise do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AudioMgr : MonoBehaviour
{
    /// <summary>
    /// Loaded clips by type; an entry here makes LoadAudioByName and PreLoadAudioByName skip that
    /// type.
    /// </summary>
    [HideInInspector]
    public Dictionary<MusicType, AudioClip> m_AllClipMap = new Dictionary<MusicType, AudioClip>();
    [HideInInspector]
    public Dictionary<MusicType, AudioSource> m_ConstSourceMap = new Dictionary<MusicType, AudioSource>();
    [HideInInspector]
    public Dictionary<int, AudioSource> m_foodNormalSourceMap = new Dictionary<int, AudioSource>();
    [HideInInspector]
    public Dictionary<int, AudioSource> m_foodEatSourceMap = new Dictionary<int, AudioSource>();

    private List<AudioSource> m_DyReSourceList = new List<AudioSource>();
    /// <summary>
    /// Maps a source to its remaining seconds; DynamicEffectTime counts these down and moves each
    /// expired source into m_DyReSourceList.
    /// </summary>
    private Dictionary<AudioSource, float> m_DyUsingSourceMap = new Dictionary<AudioSource, float>();

    private string m_AudioPath = "Audios/";
    /// <summary>
    /// Serves as both the coroutine's wait between ticks and the amount subtracted per tick. For
    /// example, a remaining time of 0.25 becomes 0.15, then 0.05, then -0.05, and the source is
    /// moved on the third tick.
    /// </summary>
    private float fCorouTime = 0.1f;
    /// <summary>
    /// A value of 1 enables sound. m_Music gates PlayConstMusicOnce and starting or stopping
    /// InGame. m_Loud gates looping, effect, food and extend-track playback.
    /// </summary>
    [HideInInspector]
    public int m_Music = 1;
    [HideInInspector]
    public int m_Loud = 1;




    public void PlayConstMusicLoop(MusicType EnumType)
    {
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(EnumType))
        {
            m_ConstSourceMap[EnumType].loop = true;
            m_ConstSourceMap[EnumType].Play();
        }
    }

    public void StopConstMusic(MusicType EnumType)
    {
        if (m_ConstSourceMap.ContainsKey(EnumType))
        {
            m_ConstSourceMap[EnumType].loop = false;
            m_ConstSourceMap[EnumType].Stop();
        }
    }

    public bool DesctionAudio(MusicType EnumType)
    {
        if (m_ConstSourceMap.ContainsKey(EnumType))
        {
            // True only when the type has a source that is not playing; a missing type and a
            // playing source both give false.
            if (m_ConstSourceMap[EnumType].isPlaying)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    public void LoadAllAudios()
    {
        LoadAudioByName(MusicType.Click);
        LoadAudioByName(MusicType.CountDown);
        LoadAudioByName(MusicType.Win);
        LoadAudioByName(MusicType.Fail);
        LoadAudioByName(MusicType.Over);

        LoadAudioByName(MusicType.Clip0);
        LoadAudioByName(MusicType.Clip1);
        LoadAudioByName(MusicType.Chew);
        LoadAudioByName(MusicType.Combo);
        LoadAudioByName(MusicType.Unlock);
        LoadAudioByName(MusicType.Splash);

        LoadAudioByName(MusicType.Hot);
        LoadAudioByName(MusicType.Mush);
        LoadAudioByName(MusicType.Hit);
        LoadAudioByName(MusicType.Spark);
        LoadAudioByName(MusicType.Burpe);
        LoadAudioByName(MusicType.Serving);

        LoadFoodNormalAudio();
        LoadFoodEatAudio();
    }

    public void LoadAudioBegin()
    {
        // Started by name, so StopCoroutine("DynamicEffectTime") can end it.
        StartCoroutine("DynamicEffectTime");

        LoadAudioByName(MusicType.MainTitle);
        LoadAudioByName(MusicType.InGame);
        LoadAudioByName(MusicType.Extend0);
        LoadAudioByName(MusicType.Extend1);
    }

    private IEnumerator DynamicEffectTime()
    {
        while (true)
        {
            for (int i = 0; i < m_DyUsingSourceMap.Count; i++)
            {
                float fTime = m_DyUsingSourceMap.ElementAt(i).Value - fCorouTime;
                AudioSource source = m_DyUsingSourceMap.ElementAt(i).Key;
                // Expired sources move to the reusable list; the rest store their reduced time
                // back into the map.
                if (fTime <= 0)
                {
                    m_DyReSourceList.Add(source);
                    m_DyUsingSourceMap.Remove(source);
                }
                else
                {
                    m_DyUsingSourceMap[source] = fTime;
                }
            }
            yield return new WaitForSeconds(fCorouTime);
        }
    }

    public void StopConstCurrentMusic()
    {
        if (m_ConstSourceMap.ContainsKey(MusicType.MainTitle))
        {
            m_ConstSourceMap[MusicType.MainTitle].Stop();
        }
    }

    /// <summary>
    /// Unlike the battle and extend methods, this checks neither flag, so the title music resumes
    /// looping whenever it has been loaded.
    /// </summary>
    public void RevertConstCurrentMusic()
    {
        if (m_ConstSourceMap.ContainsKey(MusicType.MainTitle))
        {
            m_ConstSourceMap[MusicType.MainTitle].Play();
            m_ConstSourceMap[MusicType.MainTitle].loop = true;
        }
    }

    public void RevertBattleCurrentMusic()
    {
        if (m_Music == 1 && m_ConstSourceMap.ContainsKey(MusicType.InGame))
        {
            m_ConstSourceMap[MusicType.InGame].Play();
            m_ConstSourceMap[MusicType.InGame].loop = true;
        }

    }

    public void StopBattleCurrentMusic()
    {
        if (m_Music == 1 && m_ConstSourceMap.ContainsKey(MusicType.InGame))
        {
            m_ConstSourceMap[MusicType.InGame].Stop();
        }

    }

    /****************shiftone*********************/
    public void RevertLoosenOneCurrentMusic()
    {
        // The extend tracks play once, not looped, and only while m_Loud is 1.
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(MusicType.Extend0))
        {
            m_ConstSourceMap[MusicType.Extend0].loop = false;
            m_ConstSourceMap[MusicType.Extend0].Play();
        }
    }
    public void StopLoosenOneCurrentMusic()
    {
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(MusicType.Extend0))
        {
            m_ConstSourceMap[MusicType.Extend0].Stop();
        }
    }

    /***************shifttwo**********************/
    public void RevertLoosenTwoCurrentMusic()
    {
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(MusicType.Extend1))
        {
            m_ConstSourceMap[MusicType.Extend1].loop = false;
            m_ConstSourceMap[MusicType.Extend1].Play();
        }
    }
    public void StopLoosenTwoCurrentMusic()
    {
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(MusicType.Extend1))
        {
            m_ConstSourceMap[MusicType.Extend1].Stop();
        }
    }


    public void PlayConstMusicOnce(MusicType EnumType)
    {
        // Plays once from the start; calling Play on a source that is already playing restarts it.
        if (m_Music == 1 && m_AllClipMap.ContainsKey(EnumType))
        {
            m_ConstSourceMap[EnumType].loop = false;
            m_ConstSourceMap[EnumType].Play();
        }
    }

    public void LoadAudioByName(MusicType EnumType)
    {
        // Returning early keeps repeated calls from adding a second AudioSource for the same type.
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            return;
        }
        // The path is the enum name under Audios/, such as Audios/Click. If no clip is found, the
        // cast gives null and the source is still created with no clip.
        AudioClip result = Resources.Load(m_AudioPath + EnumType.ToString()) as AudioClip;

        m_AllClipMap[EnumType] = result;

        AudioSource source = this.gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        m_ConstSourceMap[EnumType] = source;
        source.clip = result;
    }

    private void PreLoadAudioByName(MusicType EnumType)
    {
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            return;
        }
        // Only the clip is loaded and no source is made. Because the clip map now holds the type,
        // a later LoadAudioByName call returns without creating a source.
        AudioClip result = Resources.Load(m_AudioPath + EnumType.ToString()) as AudioClip;
        m_AllClipMap[EnumType] = result;
    }

    public void LoadFoodNormalAudio()
    {
        // Clear only empties the map; sources added by an earlier call stay on the GameObject
        // alongside the 26 new ones.
        m_foodNormalSourceMap.Clear();
        for (int i = 0; i < 26; i++)
        {
            // Ids run from 10000 to 10025 and load from paths such as Audios/Normal/10000; these
            // ids are the foodNum keys the play methods expect.
            int nameId = i + 10000;
            AudioClip result = Resources.Load(m_AudioPath + "Normal/" + nameId, typeof(AudioClip)) as AudioClip;

            AudioSource source = this.gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            m_foodNormalSourceMap[nameId] = source;
            source.clip = result;
        }
    }

    public void LoadFoodEatAudio()
    {
        m_foodEatSourceMap.Clear();
        for (int i = 0; i < 26; i++)
        {
            int nameId = i + 10000;
            AudioClip result = Resources.Load(m_AudioPath + "Eat/" + nameId, typeof(AudioClip)) as AudioClip;

            AudioSource source = this.gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            m_foodEatSourceMap[nameId] = source;
            source.clip = result;
        }
    }

    public void PlayDynamicAudioByName(MusicType EnumType)
    {
        if (m_Loud == 1 && m_ConstSourceMap.ContainsKey(EnumType))
        {
            m_ConstSourceMap[EnumType].Play();
        }
    }

    public void PlayDynamicFoodNormalAudioByName(int foodNum)
    {
        // foodNum must be one of the ids 10000 to 10025; any other value is ignored.
        if (m_Loud == 1 && m_foodNormalSourceMap.ContainsKey(foodNum))
        {
            m_foodNormalSourceMap[foodNum].Play();
        }
    }

    public void PlayDynamicFoodEatAudioByName(int foodNum)
    {
        if (m_Loud == 1 && m_foodEatSourceMap.ContainsKey(foodNum))
        {
            m_foodEatSourceMap[foodNum].Play();
        }
    }

    private void UnloadAudioByName(MusicType EnumType)
    {
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            AudioClip result = m_AllClipMap[EnumType];
            // Frees the clip's sample data and drops the clip from the clip map. Its source stays
            // in m_ConstSourceMap until a later LoadAudioByName call replaces that entry.
            result.UnloadAudioData();
            result = null;
            m_AllClipMap.Remove(EnumType);
        }
    }
}
