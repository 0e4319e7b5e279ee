/*
 * Hides the upgrade purchase panel and all its children when DisablePurchasePanel is called.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
	[SerializeField]
	private GameObject upgradePurchasePanel;

	public void DisablePurchasePanel ()
	{
		Debug.Log ("Disable");
		upgradePurchasePanel.SetActiveRecursively (false);
	}

	void Update ()
	{
	
	}
}
