using UnityEngine;
using System.Collections;
using PathologicalGames;

public class ParticleWaitTest : MonoBehaviour
{
	public string particlesPoolName;
	public ParticleSystem particleSystemPrefab;
	public float spawnInterval = .25f;

	IEnumerator Start ()
	{
		SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];

		// Cache a reference to the prefab and some of it's non-changing props.
		//  These will be used as local vars in Spawn() calls for performance: 
		ParticleSystem prefab = particleSystemPrefab;
		Vector3 prefabPos = particleSystemPrefab.transform.position;
		Quaternion prefabRot = particleSystemPrefab.transform.rotation;

		while(true){
			// spawnInterval is the pause before each round of three spawns.
			yield return new WaitForSeconds(spawnInterval);
			ParticleSystem emitter = particlesPool.Spawn(prefab, prefabPos, prefabRot);
			// Checks only every 3 s, so the next step can start up to 3 s after the emitter has
			// finished.
			while( emitter.IsAlive()){ yield return new WaitForSeconds(3); }

			ParticleSystem inst = particlesPool.Spawn(prefab, prefabPos, prefabRot);
			// The despawn is delayed by 2 s, and the wait below matches it, so the next spawn
			// comes after this instance has been returned.
			particlesPool.Despawn(inst.transform, 2);
			yield return new WaitForSeconds(2);
			
			// This third instance is not despawned in this loop.
			particlesPool.Spawn(prefab, prefabPos, prefabRot);
		}
	}
}
