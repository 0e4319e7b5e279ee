using UnityEngine;
using System.Collections.Generic;

// Holds the background tiles for a particular zone.
// A formation will auto generate the background using the size property
public class BackgroundSpawning : MonoBehaviour {
	Transform myTransform;
	[System.Serializable]
	public class FormationClass {
		public GameObject formation;
		public int size; // How many columns wide the formation is	
	}
	
	[System.Serializable]
	public class ZoneClass {
		public FormationClass[] formations;		
	}
	
	
	// List of each zone's formations
	[SerializeField]
	ZoneClass[] zoneFormations;
	
	// Holds the selected formation.  The formation must have a unique tag as its primary identifier
	// The formation can have any number of child objects.  A pool is generated based on the name of each child.
	GameObject nextFormation;
	FormationClass curFormationClass;
	Transform pooledTransform;
	
    float spawnDelay = 4;
    float originalSpawnDelay;
	
	int formationCount;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		
		originalSpawnDelay = spawnDelay;
		
		formationCount = zoneFormations[TheGame.instance.curZone].formations.Length;
	}

	void Spawn () {
		
		// The count is read again because curZone can change between spawns.
		formationCount = zoneFormations[TheGame.instance.curZone].formations.Length;
		// Gets a random formation from the zone list of formations
		curFormationClass = zoneFormations[TheGame.instance.curZone].formations[Random.Range(0,formationCount)];
		nextFormation = curFormationClass.formation;
		
		SpawnFormation(nextFormation, new Vector3(0, -5, 0), curFormationClass.size, "Formation");
	}
	
	
	// Moves down the children of each formation until it finds the last child in the formation
	// Once found, it moves that child to the spawn point and spawns the formation.  The columns
	// reset to 1 from X and repeats.
	void SpawnFormation(GameObject sourceObject, Vector3 positionToSpawn, int formationSize = 1, string formationTag = "Formation"){
	    // Only objects whose tag differs from formationTag are placed as tiles. The tagged root is
	    // never placed itself; it only schedules the next spawn and walks its children.
	    if (sourceObject.tag != formationTag) {
		
			// Grab a poolable from the list of formation objects
			Transform sourceTransform = sourceObject.transform;
			// The pool is looked up by the source child's name, so each child name must match a
			// pooled type.
			pooledTransform = ObjectPool.instance.GetObjectForType(sourceObject.name).transform;
			
			pooledTransform.parent = myTransform;
			pooledTransform.position = sourceTransform.position;
	        // This keeps the child's layout from the formation, shifted by positionToSpawn.
	        pooledTransform.position += positionToSpawn;
	        // Force the dimension locked        
	        pooledTransform.localScale = new Vector3(sourceTransform.localScale.x, sourceTransform.localScale.y, 0.1f);
			
			if (pooledTransform.tag == "Bookshelf") {
				pooledTransform.GetComponent<RandomAnimation>().SetRandomAnimation("bookshelve", 3);
			} else if (pooledTransform.tag == "WallBreak") {
				pooledTransform.GetComponent<RandomAnimation>().SetRandomAnimation("breakout", 3);				
			} else if (pooledTransform.tag == "Windows") {
				pooledTransform.GetComponent<RandomAnimation>().SetRandomAnimation("window", 3);				
			}

	    }
	    else {
			// The next spawn waits spawnDelay for each column, so a 3-column formation at a delay
			// of 4 schedules the next one after 12 seconds.
			Invoke("Spawn", spawnDelay * formationSize);
			foreach (Transform child in sourceObject.transform) {
				// Children recurse with the default size and tag, so a child tagged "Formation"
				// would schedule a Spawn of its own.
				SpawnFormation(child.gameObject, positionToSpawn);
			}
	    }
	}
	
	
	
	// decreases the spawn delay based on the game's speed increase percentage.
	void DecreaseSpawnDelay(){
		
		
		// With an original delay of 4 and a percentage of 2, the delay becomes 2. The percentage
		// must not be zero.
		spawnDelay = originalSpawnDelay / TheGame.instance.speedIncreasePercentage;
		Debug.Log(spawnDelay + " " + TheGame.instance.speedIncreasePercentage);
	}
	
	
	///// PUBLIC METHODS BELOW.  These handle the spawning state of the background
	
	// Call this to stop the formations from spawning
	public	void StopSpawning(){
		// A pending Spawn, which SpawnFormation also schedules, is cancelled here together with
		// the delay decrease.
		CancelInvoke("Spawn");
		CancelInvoke("DecreaseSpawnDelay");
	}
	
	
	// Start the Formation spawning process
	public	void StartSpawning() {
		// This resets the delay so a restart does not keep the shortened value.
		spawnDelay = originalSpawnDelay;
		// starts spawning formations after two seconds
		Invoke("Spawn", 2);
		// decrease spawning rate every five seconds
		InvokeRepeating("DecreaseSpawnDelay", 5, 5);
	}
	
	// Added this to the pool system so the object pooler can call this from a 
	// GameObject Dictionary
	public	void PoolChildren() {
		foreach (Transform child in myTransform) {
			ObjectPool.instance.PoolObject(child.gameObject);
			PoolChildren();
		}
	}
	
}
