/*
 * Shows TheGame's coin total in the attached label. In Start it registers itself with DataManager
 * so other code can refresh it; re-enabling refreshes once the label is cached.
 */
using UnityEngine;

public class UpdateCoinCount : MonoBehaviour
{
	#region vars
	
	UILabel myLabel;
	
	#endregion
	// Use this for initialization
	void Start ()
	{
		DataManager.instance.storeCoins = gameObject.GetComponent<UpdateCoinCount>();
		myLabel = GetComponent<UILabel> ();
		RefreshCoinCount ();
	}
	
	void OnEnable ()
	{
		if (TheGame.instance && myLabel) {
			RefreshCoinCount ();
		}
	}
	
	public void RefreshCoinCount ()
	{
		if (TheGame.instance) {
			string coinText = TheGame.instance.totalCoins.ToString ();
			// Totals under four digits are shown as they are. Larger ones get invariant thousands
			// separators, e.g. 12500 becomes 12,500.
			if (coinText.Length < 4) {
				myLabel.text = coinText;
			} else {
				myLabel.text = TheGame.instance.totalCoins.ToString ("#,0", System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}
}
