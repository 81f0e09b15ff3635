/*
 * From Awake onward, spawns one of two pickup prefabs every OBJ_SPAWN_DELAY seconds at a randomly
 * chosen spawn point.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pickupSpawner : MonoBehaviour
{
	public GameObject objectToSpawn1;

	public GameObject objectToSpawn2;

	public Transform[] spawnLoc;

	public int itemID;

	private float OBJ_SPAWN_DELAY;

	public pickupSpawner()
	{
		OBJ_SPAWN_DELAY = 0.1f;
	}

	public virtual void Awake()
	{
		// The delay is read once here, so changing OBJ_SPAWN_DELAY later leaves the rate
		// unchanged; at 0.1 that is ten spawns per second.
		InvokeRepeating("spawnObject", 0, OBJ_SPAWN_DELAY);
	}

	public virtual void spawnObject()
	{
		// Integer Range excludes 2, so itemID is 0 or 1 with equal odds, choosing objectToSpawn1
		// or objectToSpawn2.
		itemID = UnityEngine.Random.Range(0, 2);
		Vector3 position = new Vector3(UnityEngine.Random.Range(-120, 120), 125, -45);
		Transform spawnPoint = spawnLoc[UnityEngine.Random.Range(0, Extensions.get_length(spawnLoc))];
		if (itemID == 0)
		{
			UnityEngine.Object.Instantiate(objectToSpawn1, spawnPoint.position, Quaternion.identity);
		}
		if (itemID == 1)
		{
			UnityEngine.Object.Instantiate(objectToSpawn2, spawnPoint.position, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
