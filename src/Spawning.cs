using UnityEngine;

// Spawns the obstacle formations of the current zone below the screen, as BackgroundSpawning
// does for the background. Each child of a formation is fetched from the pool by its name.
public class Spawning : MonoBehaviour {
	Transform myTransform;
	
	// List of each zone's formations, held as the background's are
	[SerializeField]
	BackgroundSpawning.ZoneClass[] zoneFormations;
	
	// The panel texture of each zone
	[SerializeField]
	Texture[] zoneTextures;
	
	BackgroundSpawning.FormationClass curFormationClass;
	
	float spawnDelay = 4;
	float originalSpawnDelay;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
		
		originalSpawnDelay = spawnDelay;
	}
	
	void Spawn () {
		BackgroundSpawning.ZoneClass zone = zoneFormations[TheGame.instance.curZone];
		// Gets a random formation from the zone list of formations
		curFormationClass = zone.formations[Random.Range(0, zone.formations.Length)];
		
		// The next spawn waits spawnDelay for each row of this one
		Invoke("Spawn", spawnDelay * curFormationClass.size);
		
		foreach (Transform child in curFormationClass.formation.transform) {
			Transform piece = ObjectPool.instance.GetObjectForType(child.name).transform;
			// Directly under the handler, so FormationHandler finds the walls
			piece.parent = myTransform;
			piece.position = myTransform.position + child.localPosition;
			
			if (piece.name == "Candy") {
				piece.GetComponent<Collect>().RandomCandy();
			}
			SetZoneTexture(piece);
		}
	}
	
	void SetZoneTexture (Transform piece) {
		PanelZoneChanger panel = piece.GetComponent<PanelZoneChanger>();
		if (panel) {
			panel.SetMaterial(zoneTextures[TheGame.instance.curZone]);
		}
	}
	
	// decreases the spawn delay based on the game's speed increase percentage.
	void DecreaseSpawnDelay () {
		spawnDelay = originalSpawnDelay / TheGame.instance.speedIncreasePercentage;
	}
	
	///// PUBLIC METHODS BELOW.  These handle the spawning state of the obstacles
	
	// Call this to stop the formations from spawning
	public void StopSpawning () {
		CancelInvoke("Spawn");
		CancelInvoke("DecreaseSpawnDelay");
	}
	
	// Start the Formation spawning process
	public void StartSpawning () {
		spawnDelay = originalSpawnDelay;
		Invoke("Spawn", 2);
		InvokeRepeating("DecreaseSpawnDelay", 5, 5);
	}
	
	// Returns every spawned piece to the pool
	public void PoolChildren () {
		while (myTransform.childCount > 0) {
			ObjectPool.instance.PoolObject(myTransform.GetChild(0).gameObject);
		}
	}
	
	// Gives the panels already spawned the new zone's texture
	public void ZoneChange () {
		foreach (Transform child in myTransform) {
			SetZoneTexture(child);
		}
	}
}
