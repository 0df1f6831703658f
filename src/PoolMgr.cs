using UnityEngine;
using PathologicalGames;

/// <summary>
/// Hands out the pooled effects (miss, tips, emotions, gold) from the SpawnPool on this Canvas. An
/// effect is put under the owner's screen ("Game" or "Single") and returned inactive; the caller
/// places it and turns it on. AnimationEventMgr.MissOver gives it back by that parent's name.
/// </summary>
public class PoolMgr : MonoBehaviour
{
    private SpawnPool m_Pool;
    private string m_PrefabPath = "Prefeb/";

    void Awake()
    {
        m_Pool = GetComponent<SpawnPool>();
    }

    public Transform SpawnMiss(string owner)
    {
        return SpawnByName("Miss", owner);
    }

    public Transform SpawnWen(string owner)
    {
        return SpawnByName("Wen", owner);
    }

    public Transform SpawnChaoWen(string owner)
    {
        return SpawnByName("ChaoWen", owner);
    }

    public Transform SpawnEmotion(string owner)
    {
        return SpawnByName("Emotion", owner);
    }

    public Transform SpawnEmotionMy(string owner)
    {
        return SpawnByName("EmotionMy", owner);
    }

    public Transform SpawnEmotionSP(string owner)
    {
        return SpawnByName("EmotionSP", owner);
    }

    public Transform SpawnGoldPlus(string owner)
    {
        return SpawnByName("GoldPlus", owner);
    }

    public void Despawn(Transform effect)
    {
        m_Pool.Despawn(effect);
    }

    public void DespawnAll()
    {
        m_Pool.DespawnAll();
    }

    private Transform SpawnByName(string prefabName, string owner)
    {
        GameObject prefab = Resources.Load(m_PrefabPath + prefabName) as GameObject;
        Transform effect = m_Pool.Spawn(prefab.transform);
        effect.SetParent(transform.Find(owner), false);
        effect.gameObject.SetActive(false);
        return effect;
    }
}
