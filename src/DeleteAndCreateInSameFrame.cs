/*
 * Repeatedly instantiates a SpawnPool from a prefab and destroys it by name after two seconds. It
 * then instantiates another and, two seconds later, destroys every pool through PoolManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PathologicalGames;

public class DeleteAndCreateInSameFrame : MonoBehaviour
{
	public SpawnPool poolPrefab;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(DoIt());
	}

	IEnumerator DoIt ()
	{
		while (true)
		{
			SpawnPool pool = Instantiate(poolPrefab);
			yield return new WaitForSeconds(2);

			PoolManager.Pools.Destroy(pool.poolName);

			pool = Instantiate(poolPrefab);

			yield return new WaitForSeconds(2);
			PoolManager.Pools.DestroyAll();
		}		
	}
}
