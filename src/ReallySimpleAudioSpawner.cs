using UnityEngine;
using System.Collections;

using PathologicalGames;

public class ReallySimpleAudioSpawner : MonoBehaviour
{	
	public AudioSource prefab;
	public AudioSource musicPrefab;
	
	public float spawnInterval = 2;

	private SpawnPool pool;

	// Use this for initialization
	void Start ()
	{
		// The SpawnPool must be on this same GameObject.
		pool = GetComponent<SpawnPool>();

		StartCoroutine(Spawner());
		
		// Music is optional, and only the effect spawner runs when no music prefab is set.
		if (musicPrefab != null)
			StartCoroutine(MusicSpawner());
	}

	/// <summary>
	/// Three runs with the same music prefab: despawned while playing, then stopped without
	/// despawning, then stopped again.
	/// </summary>
	IEnumerator MusicSpawner ()
	{
		//spawn the music, despawn it after 2s, and wait 1s
		AudioSource music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		pool.Despawn(music.transform);
		yield return new WaitForSeconds(1);
		
		//Respawn the same music and test Stop, after 2s, stop it, and wait 1s
		music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		music.Stop();
		yield return new WaitForSeconds(1);
		
		//2s after spawn, stop the music
		music = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		music.Stop();
	}

	IEnumerator Spawner ()
	{
		while(true){
			// These emitters are never despawned here.
			AudioSource emitter = pool.Spawn(prefab, transform.position, transform.rotation );
			// Reused instances keep the last pitch, so a new pitch between 0.7 and 1.4 is set on
			// every spawn.
			emitter.pitch = Random.Range(.7f, 1.4f);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
}
