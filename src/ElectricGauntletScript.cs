/*
 * While active, fires two lightning beams in turn, each turning its collider on for half a second
 * with particles and sound.
 */
using UnityEngine;

public class ElectricGauntletScript : MonoBehaviour {

	[SerializeField]
	private ParticleSystem lightning1, lightning2;
	[SerializeField]
	private BoxCollider collider1, collider2;

	void OnEnable(){
		if(gameObject.active){
			// Beam 2 fires at 1.5, 4.5 and 7.5 s, and beam 1 at 3, 6 and 9 s, so one beam goes off
			// every 1.5 s.
			InvokeRepeating("FireL1", 3, 3);
			InvokeRepeating("FireL2", 1.5f, 3);
		}
	}
	
	void OnDisable(){
		CancelInvoke("FireL1");
		CancelInvoke("FireL2");
	}
	
	void FireL1(){
		if(gameObject.active){
			// Switch-off is scheduled 0.5 s ahead and also stops the electric sound.
			Invoke("TurnCollider1Off", 0.5f);
			collider1.enabled = true;
			lightning1.Play();
			MusicManager.instance.PlayElectricSound();
		}
	}
	
	void FireL2(){
		if(gameObject.active){
			Invoke("TurnCollider2Off", 0.5f);
			collider2.enabled = true;
			lightning2.Play();
			MusicManager.instance.PlayElectricSound();
		}
	}
	
	void TurnCollider1Off(){
		collider1.enabled = false;
		MusicManager.instance.StopElectricSound();
	}
	
	void TurnCollider2Off(){
		collider2.enabled = false;
		MusicManager.instance.StopElectricSound();
	}
}
