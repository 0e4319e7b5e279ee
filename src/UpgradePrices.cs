/*
 * Enabling the component redraws every bar under upgradeBars. The funds check compares the coin
 * total with the price and switches the selector to B when there are too few coins.
 */
using UnityEngine;

public class UpgradePrices : MonoBehaviour
{
	[SerializeField]
	public UILabel priceLabel;

	[SerializeField]
	public GameObject switcher;

	[SerializeField]
	private GameObject upgradeBars;

	[SerializeField]
	private GameObject coinDisplay;

	private string curUpgradeName;

	private int basePrice = 100;

	private int price;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// Every child of upgradeBars must carry an UpgradeBars component.
		foreach (Transform bar in this.upgradeBars.transform)
		{
			bar.GetComponent<UpgradeBars>().RefreshBars();
		}
	}

	private void CheckFunds()
	{
		int totalCoins = TheGame.instance.totalCoins;
		Debug.Log(totalCoins);
		if (totalCoins < this.price)
		{
			this.switcher.GetComponent<SetVisibilityOnSelection>().SelectionB();
		}
		else
		{
			DataManager.instance.SetCoins();
		}
	}
}
