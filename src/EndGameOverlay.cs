/*
 * Runs the end-of-run stats screen: StartCount zeroes the run labels, fills the best-ever labels
 * from PlayerPrefs, and a second later RetrieveTotals copies the run totals from TheGame.instance.
 * Those totals then count up one label at a time: NextTotal picks the label, DisplayTotal starts
 * CountUp repeating every 0.01 seconds, and CountUp moves on to the next label when it finishes.
 * All of these share curLabel, curTotal, suffix and zeroCount, and only one label animates at a
 * time.
 */
using UnityEngine;

public class EndGameOverlay : MonoBehaviour {
	
	[SerializeField]
	private UILabel pointCountLabel;
	[SerializeField]
	private UILabel distanceCountLabel;
	[SerializeField]
	private UILabel orbCountLabel;
	[SerializeField]
	private UILabel highestCountLabel;
	[SerializeField]
	private UILabel furthestCountLabel;
	[SerializeField]
	private UILabel mostCountLabel;
	[SerializeField]
	private UILabel coinCountLabel;
	private int pointCount = 0;
	private int distanceCount = 0;
	private int orbCount = 0;
	private int highestCount = 0;
	private int furthestCount = 0;
	private int mostCount = 0;
	private int coinCount = 0;
	private bool counting = false;
	private string suffix = string.Empty;
	/// <summary>
	/// Value currently shown on the animating label, climbing from 0 toward curTotal.
	/// </summary>
	private int zeroCount = 0;
	private int curTotal = 0;
		
	private UILabel curLabel;
	/// <summary>
	/// Selects the label that animates next: 1 points, 2 distance, 3 orbs, 4 coins; at 5 NextTotal
	/// matches no case and the sequence ends.
	/// </summary>
	private int curLabelNum = 1;
	
	
	public void StartCount(){
		this.counting = true;
		Debug.Log("stats overlay retrieving totals");
		this.curLabelNum = 1;
		pointCountLabel.text = "0";
		distanceCountLabel.text = "0M";
		orbCountLabel.text = "0";
		coinCountLabel.text = "0";
		highestCountLabel.text = PlayerPrefs.GetInt("gamePoints").ToString();
		furthestCountLabel.text = PlayerPrefs.GetInt("distanceTraveled").ToString() + "M";
		mostCountLabel.text = PlayerPrefs.GetInt("gameOrbs").ToString();
		
		// The run totals are read one second after the labels are reset, not straight away.
		Invoke("RetrieveTotals", 1);
	}
	
	public void RetrieveTotals(){
		this.pointCount = TheGame.instance.gamePoints;
		// The cast drops the fraction, so 12.9 shows as 12M.
		this.distanceCount = (int)TheGame.instance.distanceTraveled;
		this.orbCount = TheGame.instance.gameOrbs;
		this.coinCount = TheGame.instance.gameCoins;
		
		
		NextTotal(this.curLabelNum);
	}
	
	private void NextTotal(int labelNum){
		switch(labelNum){
			case 1:
				suffix = string.Empty;
				DisplayTotal(pointCountLabel, this.pointCount);
			break;
			case 2:
				suffix 	= "M";
				DisplayTotal(distanceCountLabel, this.distanceCount);
			break;
			case 3:
				suffix 	= string.Empty;
				DisplayTotal(orbCountLabel, this.orbCount);
			break;
			case 4:
				suffix 	= string.Empty;
				DisplayTotal(coinCountLabel, this.coinCount);
			break;
		}
	}
	
	private void DisplayTotal(UILabel myLabel, int myCount){
		Debug.Log(myLabel.name + myCount);
		this.curLabel = myLabel;
		this.curTotal = myCount;
		InvokeRepeating("CountUp", 0.01f, 0.01f);
		MusicManager.instance.PlayPointCounter();
	}
	
	/// <summary>
	/// Steps shrink as the gap closes, e.g. 2500 climbs by 100 until the gap drops below 1000, then
	/// by 10, 2 and 1, never past the total.
	/// </summary>
	private void CountUp(){
		if(this.curTotal - zeroCount >= 1000){
			zeroCount += 100;
		} else if(this.curTotal - zeroCount >= 100){
			zeroCount += 10;
		} else if(this.curTotal - zeroCount >= 10){
			zeroCount += 2;
		} else if(this.curTotal > zeroCount) {
			zeroCount++;
		}
		curLabel.text = this.zeroCount.ToString() + suffix;
		
		// A total of 0 or less ends on the first tick, because zeroCount starts at 0.
		if(this.zeroCount >= this.curTotal){
			MusicManager.instance.StopPointCounter();
			this.curLabelNum++;
			CancelInvoke("CountUp");
			
			// After StopCounting, the current label still finishes, but no further label starts.
			if(this.counting){
				this.NextTotal(this.curLabelNum);
			}
			
			// Safe to reset after NextTotal, since the next CountUp only runs after its 0.01
			// second delay.
			this.zeroCount = 0;
		}
		
	}
	
	public void StopCounting(){
		this.counting = false;
	}

}
