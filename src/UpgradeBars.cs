/*
 * Keeps a level from 0 to 10, shown by turning child sprites on or off. The level is stored in
 * PlayerPrefs under the object's name and applied as the music or SFX volume for the two named
 * grids. The first enable hides the object instead of refreshing it.
 */
using UnityEngine;

public class UpgradeBars : MonoBehaviour
{
	public int upgradeValue;

	private bool first = true;

	private void OnEnable()
	{
		if (this.first)
		{
			base.gameObject.SetActiveRecursively(false);
			this.first = false;
		}
		else
		{
			this.RefreshBars();
		}
	}

	public void SetVolumes()
	{
		if (PlayerPrefs.HasKey(base.name))
		{
			this.upgradeValue = PlayerPrefs.GetInt(base.name);
		}
		Debug.Log(this.upgradeValue);
		this.RefreshBars();
	}

	private void SetUpgradeValue()
	{
		switch (base.name)
		{
		case "MusicVolumeGrid":
			// A level of 7 becomes a volume of 0.7.
			MusicManager.instance.SetMusicVolume(this.upgradeValue / 10f);
			break;
		case "SFXVolumeGrid":
			MusicManager.instance.SetSFXVolume(this.upgradeValue / 10f);
			break;
		}
	}

	public void IncrementUp()
	{
		if (this.upgradeValue < 10)
		{
			this.upgradeValue++;
			this.RefreshBars();
		}
	}

	public void IncrementDown()
	{
		if (this.upgradeValue > 0)
		{
			this.upgradeValue--;
			this.RefreshBars();
		}
	}

	public void RefreshBars()
	{
		Debug.Log(this.upgradeValue);
		int barIndex = 0;
		foreach (Transform bar in base.gameObject.transform)
		{
			// Children before index upgradeValue show as on, so a value of 3 lights the first
			// three.
			bar.GetComponent<UISprite>().spriteName = ((barIndex >= this.upgradeValue) ? "baroff" : "baron");
			barIndex++;
		}
		this.SetUpgradeValue();
		PlayerPrefs.SetInt(base.name, this.upgradeValue);
	}
}
