using UnityEngine;
using System.Collections.Generic;

// Makes each pooled type's objects at start and hands them out by name, so the same instances
// are used again and keep their state (the ball its costume, each shop piece its state).
public class ObjectPool : MonoBehaviour {
	
	public static ObjectPool instance;
	
	[System.Serializable]
	public class PoolClass {
		public GameObject prefab;
		public int amount; // How many are made at start
	}
	
	[SerializeField]
	PoolClass[] objectPools;
	
	Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	Dictionary<string, List<GameObject>> pooledObjects = new Dictionary<string, List<GameObject>>();
	
	// Use this for initialization
	void Start () {
		instance = this;
		
		foreach (PoolClass pool in objectPools) {
			prefabs[pool.prefab.name] = pool.prefab;
			for (int i = 0; i < pool.amount; i++) {
				PoolObject(MakeObject(pool.prefab));
			}
		}
		
		// The shop's pieces come from the pool, so the store is set up once the pools are full
		DataManager.instance.SetUpStore();
	}
	
	GameObject MakeObject (GameObject prefab) {
		GameObject newObject = (GameObject)Instantiate(prefab);
		newObject.name = prefab.name;
		return newObject;
	}
	
	// Hands out an active object of that type, making one more when none is left
	public GameObject GetObjectForType (string objectType) {
		List<GameObject> pool;
		GameObject pooledObject;
		if (pooledObjects.TryGetValue(objectType, out pool) && pool.Count > 0) {
			pooledObject = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		} else if (prefabs.ContainsKey(objectType)) {
			pooledObject = MakeObject(prefabs[objectType]);
		} else {
			Debug.LogError("No pool for " + objectType);
			return null;
		}
		
		pooledObject.transform.parent = null;
		pooledObject.SetActiveRecursively(true);
		return pooledObject;
	}
	
	// Deactivates the object and keeps it under the pool for the next call
	public void PoolObject (GameObject obj) {
		if (!pooledObjects.ContainsKey(obj.name)) {
			pooledObjects[obj.name] = new List<GameObject>();
		}
		obj.SetActiveRecursively(false);
		obj.transform.parent = transform;
		if (!pooledObjects[obj.name].Contains(obj)) {
			pooledObjects[obj.name].Add(obj);
		}
	}
}
