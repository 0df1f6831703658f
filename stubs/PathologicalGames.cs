// A small working replacement for the PoolManager library, written from the project's callers:
// pools registered by name, spawning that reuses despawned instances, the OnSpawned /
// OnDespawned messages sent to a spawned object's components, and particles and sounds that go
// back to their pool once they have finished.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        public delegate void OnCreatedDelegate(SpawnPool pool);

        private Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
        private Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

        public SpawnPool this[string key]
        {
            get { return pools[key]; }
        }

        public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
        {
            OnCreatedDelegate waiting;
            onCreated.TryGetValue(poolName, out waiting);
            onCreated[poolName] = waiting + createdDelegate;
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
            OnCreatedDelegate waiting;
            if (onCreated.TryGetValue(pool.poolName, out waiting))
            {
                waiting(pool);
            }
        }

        public bool Destroy(string poolName)
        {
            SpawnPool pool;
            if (!pools.TryGetValue(poolName, out pool))
            {
                return false;
            }
            pools.Remove(poolName);
            Object.Destroy(pool.gameObject);
            return true;
        }

        public void DestroyAll()
        {
            foreach (SpawnPool pool in pools.Values)
            {
                Object.Destroy(pool.gameObject);
            }
            pools.Clear();
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        // every instance made by this pool, with the prefab it was made from
        private Dictionary<Transform, Transform> prefabOf;
        private List<Transform> spawned;
        // spawned instances that are despawned once their test says they have finished
        private Dictionary<Transform, System.Func<bool>> finished;

        void Awake()
        {
            prefabOf = new Dictionary<Transform, Transform>();
            spawned = new List<Transform>();
            finished = new Dictionary<Transform, System.Func<bool>>();
            // An empty poolName is registered here under the empty key; the PoolManager library
            // instead takes the name from the GameObject's name in Awake when poolName is empty.
            PoolManager.Pools.Add(this);
        }

        void Update()
        {
            foreach (KeyValuePair<Transform, System.Func<bool>> item in new List<KeyValuePair<Transform, System.Func<bool>>>(finished))
            {
                if (item.Value())
                {
                    Despawn(item.Key);
                }
            }
        }

        public Transform Spawn(Transform prefab)
        {
            Transform instance = null;
            foreach (KeyValuePair<Transform, Transform> item in prefabOf)
            {
                if (item.Value == prefab && !spawned.Contains(item.Key))
                {
                    instance = item.Key;
                    break;
                }
            }
            if (instance == null)
            {
                instance = Instantiate(prefab, transform);
                prefabOf.Add(instance, prefab);
            }
            spawned.Add(instance);
            instance.gameObject.SetActive(true);
            instance.gameObject.Send("OnSpawned", this);
            return instance;
        }

        private Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform instance = Spawn(prefab);
            instance.position = pos;
            instance.rotation = rot;
            return instance;
        }

        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            ParticleSystem instance = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
            finished[instance.transform] = () => !instance.IsAlive();
            return instance;
        }

        public AudioSource Spawn(AudioSource prefab)
        {
            return UntilStopped(Spawn(prefab.transform).GetComponent<AudioSource>());
        }

        public AudioSource Spawn(AudioSource prefab, Vector3 pos, Quaternion rot)
        {
            return UntilStopped(Spawn(prefab.transform, pos, rot).GetComponent<AudioSource>());
        }

        private AudioSource UntilStopped(AudioSource instance)
        {
            finished[instance.transform] = () => !instance.isPlaying;
            return instance;
        }

        public void Despawn(Transform instance)
        {
            spawned.Remove(instance);
            finished.Remove(instance);
            // sent while the instance is still active, as a message reaches active objects only
            instance.gameObject.Send("OnDespawned", this);
            instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        private IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }

        public void DespawnAll()
        {
            foreach (Transform instance in spawned.ToArray())
            {
                Despawn(instance);
            }
        }
    }
}
