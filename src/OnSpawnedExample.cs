using UnityEngine;
using PathologicalGames;

///	<summary>
///	This script is used on pooled prefabs to demonstrate
///	the messages a prefab receives when it's spawned ('OnSpawned') and 
///	despawned ('OnDespawned').
///	</summary>
public class OnSpawnedExample : MonoBehaviour
{
	///	<summary>
	///	The following functions are called when the prefab is
	///	spawned, and when it's despawned.
	///	</summary>
	void OnSpawned ( SpawnPool pool  ) {
		// Pooled instances are reused, so this runs on every spawn, not once per object the way
		// Awake does.
		Debug.Log(string.Format(
				"OnSpawnedExample | OnSpawned running for '{0}' in pool '{1}'.",
				this.name, pool.poolName));
	}
	
	/// <summary>
	/// Runs when the instance goes back to the pool, where it waits to be reused rather than being
	/// destroyed.
	/// </summary>
	void OnDespawned ( SpawnPool pool  ) {
		Debug.Log(string.Format(
				"OnSpawnedExample | OnDespawned unning for '{0}' in pool '{1}'.",
				this.name, pool.poolName));
	}
}
