/*
 * Holds the game's audio sources, wired in the inspector, behind a static instance; most methods
 * play, stop or pause one source. Child objects tagged "Music" or "SFX" are handled as groups. The
 * volume setters change each source in a group. The pause methods record which sources were
 * playing, and the matching resume call replays those and clears the record, so pause and resume
 * must be called in pairs for each group. Menu music is started by polling until the intro, comic
 * and game tracks are all silent.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicManager : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so the instance is null for any caller that runs before this Start.
	/// </summary>
	public static MusicManager instance;	
	
	public AudioSource			introMusic;	
	[SerializeField] AudioSource    													menuMusic;
	[SerializeField] AudioSource 														comicTrack;
													
	[SerializeField] AudioSource 														gongSound;
	[SerializeField] AudioSource 														evilLaugh;	
	[SerializeField] AudioSource 														zombieRise;
	[SerializeField] AudioSource 														zombieSwipe;
	[SerializeField] AudioSource 														ghostLong;
	[SerializeField] AudioSource 														switchFlip;

	[SerializeField] AudioSource 														scaredSound;
	[SerializeField] AudioSource 														skeletonCollapse;
	[SerializeField] AudioSource 														creakAndFall;
	[SerializeField] AudioSource 														trapDoorOpen;
	[SerializeField] AudioSource 														electricitySound;
	[SerializeField] AudioSource 														teleportSound;
	[SerializeField] AudioSource 														gameMusic;
	[SerializeField] AudioSource 														batSounds;
	[SerializeField] AudioSource														sawSound;
	[SerializeField] AudioSource 														lightSound;

	[SerializeField] AudioSource 														popUpGhostLaugh;
	[SerializeField] AudioSource 														singleHeartBeat;
	[SerializeField] AudioSource 														swishSwipeSound;
	[SerializeField] AudioSource 														equipSound;
	[SerializeField] AudioSource 														dequipSound;
	[SerializeField] AudioSource 														purchaseSound;

	[SerializeField] AudioSource 														gameIntro;
	[SerializeField] AudioSource														getCoins;
	[SerializeField] AudioSource 														playerLands;
	[SerializeField] AudioSource 														pointCounter;
	[SerializeField] AudioSource 														newCandySound;
	[SerializeField] AudioSource 														collectCandy;
	[SerializeField] AudioSource 														floatyGhost;


	/// <summary>
	/// These mirror the lengths of the two lists and bound the loops in the resume methods.
	/// </summary>
	int soundCount;
	int musicCount;
	List<GameObject> currentlyPlayingSounds = new List<GameObject>();
	List<GameObject> currentlyPlayingMusic = new List<GameObject>();

	
	void Start()
	{
		instance = this;		
	}

	
	public void PlayFloatyGhost()
	{
		floatyGhost.Play();
	}


	public void PlayCollectCandy()
	{
		collectCandy.Play();
	}


	public void PlayNewCandySound()
	{
		newCandySound.Play();
	}


	public void PlayNextMenu()
	{
		swishSwipeSound.Play();
	}


	public void PlayPointCounter()
	{
		pointCounter.Play();
	}


	public void StopPointCounter()
	{
		pointCounter.Stop();
	}


	public void PlayEquipSound()
	{
		equipSound.Play();
	}


	public void PlayGetCoins()
	{
		getCoins.Play();
	}


	public void PlayGameIntro()
	{
		gameIntro.Play();
	}


	public void PlayPlayerLand()
	{
		playerLands.Play();
	}


	public void PlayDequipSound()
	{
		dequipSound.Play();
	}


	public void PlayPurchaseSound()
	{
		purchaseSound.Play();
	}


	/// <summary>
	/// The next-button sound and the click sound both use the heartbeat source.
	/// </summary>
	public void PlayNextButtonSound()
	{
		singleHeartBeat.Play();
	}


	public void PlayClickSound()
	{
		singleHeartBeat.Play();
	}


	public void PlayComicTrack()
	{		
		// Invoke finds the method by name after 0.3 seconds, so renaming StartComicTrack makes the
		// delayed call do nothing without an error.
		Invoke("StartComicTrack", 0.3f);
	}
	
	void StartComicTrack()
	{
		comicTrack.Play();
	}


	public void PlayGong()
	{
		gongSound.Play();
	}

	
	public void PlayPopUpGhostLaugh()
	{
		popUpGhostLaugh.Play();
	}
	

	public void PlayEvilLaugh()
	{
		evilLaugh.Play();
	}


	public void PlayZombieRise()
	{
		zombieRise.Play();
	}


	public void PlayZombieSwipe()
	{
		zombieSwipe.Play();
	}

	public void PlayGhostLong()
	{
		ghostLong.Play();
	}

	public void PlayCreakAndFall()
	{
		creakAndFall.Play();
	}
	
	
	public void PlaySkeletonDrop()
	{
		skeletonCollapse.Play();
	}


	public void PlayScaredSound()
	{
		scaredSound.Play();
	}


	public void PlaySwitchFlip()
	{
		switchFlip.Play();
	}


	public void PlayTrapDoorOpen()
	{
		trapDoorOpen.Play();
	}

	public void PlayGameMusic()
	{
		gameMusic.Play();
	}


	public void StopGameMusic()
	{
		gameMusic.Stop();
	}


	public void PauseGameMusic()
	{
		gameMusic.Pause();
	}


	public void PlayTeleportSound()
	{
		teleportSound.Play();
	}

	
	public void PlayElectricSound()
	{
		electricitySound.Play();
	}


	public void StopElectricSound()
	{
		electricitySound.Stop();
	}


	public void PlayBatSounds()
	{
		batSounds.Play();
	}	


	public void StopBatSounds()
	{
		batSounds.Stop();
	}


	public void PlaySawSounds()
	{
		sawSound.Play();
	}


	public void StopSawSounds()
	{
		sawSound.Stop();
	}


	public void PlayLightSound()
	{
		lightSound.Play();
	}


	/// <summary>
	/// The loop visits only direct children. A source already paused is not playing, so a second
	/// call before ResumeCurrentMusic adds nothing new.
	/// </summary>
	public void PauseCurrentMusic()
	{		
		foreach(Transform child in transform)
		{			
			if(child.tag == "Music" && child.audio.isPlaying)
			{
				currentlyPlayingMusic.Add(child.gameObject);
				child.audio.Pause();
				musicCount++;
				Debug.Log(child.name + "_" + musicCount);
			}
		}		
	}


	public void ResumeCurrentMusic()
	{
		// Replays exactly the sources recorded by the last pause, then empties the record so the
		// next pause starts fresh.
		for(int i = 0; i < musicCount; i++)
		{
			currentlyPlayingMusic[i].audio.Play();
			Debug.Log(currentlyPlayingMusic[i].name);
		}		
		currentlyPlayingMusic.Clear();		
		musicCount = 0;
	}


	/// <summary>
	/// Works like PauseCurrentMusic but for children tagged "SFX", with its own list and counter.
	/// </summary>
	public void PauseCurrentSFX()
	{		
		foreach(Transform child in transform)
		{			
			if(child.tag == "SFX" && child.audio.isPlaying)
			{
				currentlyPlayingSounds.Add(child.gameObject);
				child.audio.Pause();
				soundCount++;
				Debug.Log(child.name + "_" + soundCount);
			}
		}		
	}


	public void ResumeCurrentSFX()
	{		
		for(int i = 0; i < soundCount; i++)
		{
			currentlyPlayingSounds[i].audio.Play();
			Debug.Log(currentlyPlayingSounds[i].name);
		}		
		currentlyPlayingSounds.Clear();		
		soundCount = 0;
	}

	/// <summary>
	/// Used as a polling target. Menu music starts only when the intro, comic and game tracks are
	/// all silent, and the repeat is then cancelled. While any of them plays, the check repeats
	/// every 0.2 seconds.
	/// </summary>
	public void PlayMenuMusic()
	{		
		if(!introMusic.isPlaying && !comicTrack.isPlaying && !gameMusic.isPlaying)
		{
			menuMusic.Play();	
			CancelInvoke("PlayMenuMusic");
		}
	}
	

	public void StartMenuMusic()
	{
		// Calls PlayMenuMusic after 0.2 seconds and then every 0.2 seconds until it cancels
		// itself.
		InvokeRepeating("PlayMenuMusic", 0.2f, 0.2f);
	}


	/// <summary>
	/// This does not cancel any pending PlayMenuMusic polling, so menu music can still start
	/// afterwards.
	/// </summary>
	public void StopMenuMusic()
	{
		if(menuMusic.isPlaying)
		{
			menuMusic.Stop();
		}
	}


	/// <summary>
	/// Only direct children tagged "Music" are changed; sources elsewhere keep their volume.
	/// </summary>
	public void SetMusicVolume(float val)
	{
		Debug.Log("Setting music volume");
		foreach(Transform child in transform)
		{
			if(child.tag == "Music")
				child.audio.volume = val;
		}
	}


	public void SetSFXVolume(float val)
	{
		Debug.Log("Setting SFX volume");
		foreach(Transform child in transform)
		{
			if(child.tag == "SFX")
				child.audio.volume = val;
		}
	}
}
