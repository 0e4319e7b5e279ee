/*
 * Drives a store screen that shows one costume, light or coin-pack item at a time. Each item is
 * fetched from ObjectPool by a name in the serialized arrays and parented under this object. The
 * current state and a per-category index choose the item, and DisplayPiece fills the name,
 * description and price labels from its ItemInfo. The navigation and category methods return the
 * shown item to the pool before showing another, so SetUpStore must run first to give them a
 * displayed piece. The purchase button handles buying, equipping through KidShop behind a curtain
 * animation, and coin bonuses, with progress kept in PlayerPrefs.
 */
using UnityEngine;
using SmoothMoves;


public class PieceDisplay : MonoBehaviour
{
	#region vars
	
	/// <summary>
	/// Category of the item on display. The first four values, in this order, are also the
	/// PlayerPrefs keys (via ToString) that hold each slot's equipped index plus one.
	/// </summary>
	public enum State
	{
		head,
		torso,
		legs,
		lights,
		trinkets,
		coins
	}

	/// <summary>
	/// Pool type names for each category. An index into the current state's array chooses what
	/// DisplayPiece shows, and SetUpStore uses the same names as PlayerPrefs keys for the saved
	/// purchase state.
	/// </summary>
	[SerializeField]
	public string[] headPieces;
	[SerializeField]
	public string[] torsoPieces;
	[SerializeField]
	public string[] legPieces;
	[SerializeField]
	public string[] lights;
	[SerializeField]
	public string[] coinPacks;

	[SerializeField]
	private GameObject switcher;

	[SerializeField] GameObject coinObject;
	[SerializeField] UILabel confirmationPrice;
	[SerializeField] GameObject confirmationPanel;
	[SerializeField] UILabel totalCoinsLabel;
	[SerializeField] UILabel priceLabel;
	[SerializeField] UILabel nameLabel;
	[SerializeField] UILabel descriptionLabel;
	[SerializeField] KidShop storeKid;
	[SerializeField] GameObject storePanel;
	[SerializeField] BoneAnimation curtain;
	[SerializeField] GameObject coinsBtn;
	[SerializeField] GameObject headBtn;
	[SerializeField] GameObject torsoBtn;
	[SerializeField] GameObject lightsBtn;
	[SerializeField] GameObject legsBtn;
	[SerializeField] GameObject touchBlocker;

	/// <summary>
	/// Pooled objects currently worn in each slot, so equipping another piece in the same slot can
	/// set the old one back to purchased.
	/// </summary>
	GameObject equippedHeadPiece;
	GameObject equippedTorsoPiece;
	GameObject equippedLegPiece;
	GameObject equippedLightPiece;
	/// <summary>
	/// Cleared while the curtain animation runs, so PurchaseButtonAction ignores presses until
	/// RemoveCurtain sets it again.
	/// </summary>
	bool readyForAction = true;

	State state;

	/// <summary>
	/// Item currently parented and shown. It is returned to the pool before any other item is
	/// fetched.
	/// </summary>
	Transform curPiece;
	/// <summary>
	/// Head, torso and legs indices move together in NextPiece and LastPiece, so switching among
	/// those categories keeps the same costume position.
	/// </summary>
	int curHeadPieceNum;
	int curTorsoPieceNum;
	int curLegsPieceNum;
	int curLightsPieceNum;
	int curCoinsPieceNum;

	ItemInfo curPieceInfo;

	
	#endregion
	
	// Use this for initialization
	void Start ()
	{
		curHeadPieceNum = 0;
		curTorsoPieceNum = 0;
		curLegsPieceNum = 0;
		curLightsPieceNum = 0;
		curCoinsPieceNum = 0;
		state = State.head;
	}

	/// <summary>
	/// Fetches the item for the current state and index, moves it onto this object, and fills the
	/// labels from its ItemInfo. Coin packs get a green description and all other items a white
	/// one.
	/// </summary>
	public void DisplayPiece ()
	{
		//determine which pool to grab from
		if (state == State.head) {
			curPiece = ObjectPool.instance.GetObjectForType (headPieces [curHeadPieceNum]).transform;
		} else if (state == State.torso) {
			curPiece = ObjectPool.instance.GetObjectForType (torsoPieces [curTorsoPieceNum]).transform;
		} else if (state == State.legs) {
			curPiece = ObjectPool.instance.GetObjectForType (legPieces [curLegsPieceNum]).transform;
		} else if (state == State.lights) {
			curPiece = ObjectPool.instance.GetObjectForType (lights [curLightsPieceNum]).transform;
		} else if (state == State.coins) {
			curPiece = ObjectPool.instance.GetObjectForType (coinPacks [curCoinsPieceNum]).transform;
		}

		curPiece.transform.position = transform.position;
		curPiece.transform.parent = transform;

		curPieceInfo = curPiece.GetComponent<ItemInfo> ();
		nameLabel.text = curPieceInfo.itemName;
		descriptionLabel.text = curPieceInfo.itemDescription;

		if (state == State.coins) {
			descriptionLabel.color = new Color(0, 255, 0, 255);
		} else {
			descriptionLabel.color = new Color(255, 255, 255, 255);
		}

		// The price label depends on the item's state: a coin price and coin icon when
		// unpurchased, an action word when purchased or equipped, and a money price for coin
		// packs.
		switch (curPieceInfo.state.ToString ()) {
		case "unpurchased":
			string priceText = curPieceInfo.price.ToString ();
			// Prices of four or more digits get one comma before the last three digits, e.g. 1500
			// becomes 1,500 and 12500 becomes 12,500.
			if (priceText.Length < 4) {
				priceLabel.text = priceText;
			} else {
				priceLabel.text = priceText.Substring (0, priceText.Length - 3) + "," + priceText.Substring (priceText.Length - 3, 3);
			}
			NGUITools.SetActive (coinObject, true);
			break;
		case "purchased":
			priceLabel.text = "Equip";
			NGUITools.SetActive (coinObject, false);
			break;
		case "equipped":
			priceLabel.text = "Unequip";
			NGUITools.SetActive (coinObject, false);
			break;
		case "coins":
			NGUITools.SetActive (coinObject, false);
			string cashConvert = curPieceInfo.price.ToString ();
			// A coin-pack price is a whole number of cents, split by digit count: 99 gives $0.99,
			// 199 gives $1.99 and 1999 gives $19.99. A single digit shows FREE.
			if (cashConvert.Length == 2) {
				priceLabel.text = "$0." + cashConvert.Substring (0, 2);
			} else if (cashConvert.Length == 3) {
				priceLabel.text = "$" + cashConvert.Substring (0, 1) + "." + cashConvert.Substring (1, 2);
			} else if (cashConvert.Length == 4) {
				Debug.Log (cashConvert.Substring (0, 1));
				priceLabel.text = "$" + cashConvert.Substring (0, 2) + "." + cashConvert.Substring (2, 2);
			} else if (cashConvert.Length == 1) {
				priceLabel.text = "FREE";
			}

			// Social bonus packs replace the price with a prompt until PurchaseCoins sets their
			// PlayerPrefs flag, after which they show USED.
			if (curPieceInfo.costumeType == ItemInfo.Costume.facebook) {
				if (PlayerPrefs.GetInt ("FacebookBonus") == 0) {
					priceLabel.text = "LIKE";
				} else {
					priceLabel.text = "USED";
				}
			} else if (curPieceInfo.costumeType == ItemInfo.Costume.twitter) {
				if (PlayerPrefs.GetInt ("TwitterBonus") == 0) {
					priceLabel.text = "FOLLOW";
				} else {
					priceLabel.text = "USED";
				}
			}

			break;
		}
	}


	
	void OnEnable ()
	{
		// After 0.1 seconds, CoinVisibility matches the coin icon to the shown item's state. It
		// does nothing when no item has been displayed yet.
		Invoke ("CoinVisibility", 0.1f);
	}
	
	void CoinVisibility ()
	{
		if (curPiece) {
			Debug.Log ("set coins");
			switch (curPieceInfo.state.ToString ()) {
			case "unpurchased":
				NGUITools.SetActive (coinObject, true);
				break;
			case "purchased":
				NGUITools.SetActive (coinObject, false);
				break;
			case "equipped":
				NGUITools.SetActive (coinObject, false);
				break;
			case "coins":
				NGUITools.SetActive (coinObject, false);
				break;
			}
		}
	}
	
	public void MoveCurPiece ()
	{
		curPiece.transform.position = transform.position;
	}
	
	/// <summary>
	/// Pools the shown item, advances the current category's index with wraparound, and shows the
	/// new item.
	/// </summary>
	public void NextPiece ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		
		if (state == State.head || state == State.torso || state == State.legs) {
			curHeadPieceNum++;
			curTorsoPieceNum++;
			curLegsPieceNum++;
			// Head, torso and legs cycle through indices 0 to 10, lights through 0 to 2, and coin
			// packs through 0 to 1. For example, index 10 advances back to 0.
			if (curHeadPieceNum >= 11) {
				curHeadPieceNum = 0;
				curTorsoPieceNum = 0;
				curLegsPieceNum = 0;
			}
		} else if (state == State.lights) {
			curLightsPieceNum++;
			if (curLightsPieceNum >= 3) {
				curLightsPieceNum = 0;
			}
		} else if (state == State.coins) {
			curCoinsPieceNum++;
			if (curCoinsPieceNum >= 2) {
				curCoinsPieceNum = 0;
			}
		}
		
		DisplayPiece ();
	}
	
	public void LastPiece ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		
		if (state == State.head || state == State.torso || state == State.legs) {
			curHeadPieceNum--;
			curTorsoPieceNum--;
			curLegsPieceNum--;
			// Stepping back from 0 wraps to the last index of the same ranges NextPiece uses, e.g.
			// lights go from 0 to 2.
			if (curHeadPieceNum < 0) {
				curHeadPieceNum = 10;
				curTorsoPieceNum = 10;
				curLegsPieceNum = 10;
			}
		} else if (state == State.lights) {
			curLightsPieceNum--;
			if (curLightsPieceNum < 0) {
				curLightsPieceNum = 2;
			}
		} else if (state == State.coins) {
			curCoinsPieceNum--;
			if (curCoinsPieceNum < 0) {
				curCoinsPieceNum = 1;
			}
		}
		
		DisplayPiece ();
	}
	
	/// <summary>
	/// Each category method pools the shown item before changing state, so curPiece must already
	/// hold a displayed item. It then redisplays and highlights the matching button.
	/// </summary>
	public void HeadPieces ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		state = State.head;
		DisplayPiece ();
		
		SetButtonColors ();
	}
	
	public void TorsoPieces ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		state = State.torso;
		DisplayPiece ();

		SetButtonColors ();
	}
	
	public void LegPieces ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		state = State.legs;
		DisplayPiece ();

		SetButtonColors ();
	}
	
	public void DisplayLights ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		state = State.lights;
		DisplayPiece ();

		SetButtonColors ();
	}

	public void CoinPacks ()
	{
		ObjectPool.instance.PoolObject (curPiece.gameObject);
		state = State.coins;
		DisplayPiece ();

		SetButtonColors ();
	}

	/// <summary>
	/// The active category's button is tinted half grey, and every other category button is reset
	/// to white.
	/// </summary>
	void SetButtonColors ()
	{
		if (state == State.coins) {
			coinsBtn.GetComponent<UISlicedSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		} else {
			coinsBtn.GetComponent<UISlicedSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
		}
		if (state == State.head) {
			headBtn.GetComponent<UISlicedSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		} else {
			headBtn.GetComponent<UISlicedSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
		}
		if (state == State.legs) {
			legsBtn.GetComponent<UISlicedSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		} else {
			legsBtn.GetComponent<UISlicedSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
		}
		if (state == State.torso) {
			torsoBtn.GetComponent<UISlicedSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		} else {
			torsoBtn.GetComponent<UISlicedSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
		}
		if (state == State.lights) {
			lightsBtn.GetComponent<UISlicedSprite> ().color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
		} else {
			lightsBtn.GetComponent<UISlicedSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
		}
	}

	/// <summary>
	/// Puts the item's price on the confirmation panel and plays its scale tween with false.
	/// CheckFunds and SwitchToCoinsPanel play the same tween with true.
	/// </summary>
	void ShowConfirmation ()
	{
		confirmationPrice.text = curPiece.GetComponent<ItemInfo> ().price.ToString ();
		confirmationPanel.GetComponent<TweenScale> ().Play (false);
	}
	
	public void CheckFunds ()
	{
		//get price
		//subtract price from stored coins
		//completing purchase
		//reducing currency internal and external
		if (curPieceInfo.price <= TheGame.instance.totalCoins) {
			curPieceInfo.state = ItemInfo.State.purchased;
			confirmationPanel.GetComponent<TweenScale> ().Play (true);
			priceLabel.text = "Equip";
			NGUITools.SetActive (coinObject, false);
			//store in playerprefs to pull it up again when returning to store menu
			PlayerPrefs.SetInt (curPiece.name, 1);
			Debug.Log (curPiece.name);
			//reducing currency
			TheGame.instance.totalCoins -= curPieceInfo.price;
			DataManager.instance.SetCoins ();
			totalCoinsLabel.gameObject.GetComponent<UpdateCoinCount> ().RefreshCoinCount ();
			MusicManager.instance.PlayPurchaseSound ();
			FlurryAndroid.logEvent ("PUCHASED_" + curPieceInfo.itemName, false);
		} else {
			switcher.GetComponent<SetVisibilityOnSelection> ().SelectionB ();
		}
	}
	
	public void SwitchToCoinsPanel ()
	{
		// Closes the confirmation, returns the message switcher to its first selection after 0.3
		// seconds, and shows coin packs. CoinPacks pools the current item and sets the same state
		// again.
		confirmationPanel.GetComponent<TweenScale> ().Play (true);
		Invoke ("SwitchMessageBack", 0.3f);
		state = State.coins;
		CoinPacks ();
	}
	
	public void SwitchMessageA ()
	{
		Invoke ("SwitchMessageBack", 0.3f);
	}
	
	public void SwitchMessageBack ()
	{
		switcher.GetComponent<SetVisibilityOnSelection> ().SelectionA ();
	}
	
	void EquipItem (string costumeType)
	{
		FlurryAndroid.logEvent ("EQUIPPED_" + curPiece.name, false);
		// Costume types dress the kid's slot named by the current state, such as head. Light types
		// call their own equip method with no slot.
		switch (costumeType) {
		case ("ninja"):
			storeKid.EquipNinjaPiece (state.ToString ());
			break;
		case ("robot"):
			storeKid.EquipRobotPiece (state.ToString ());
			break;
		case ("football"):
			storeKid.EquipFootballPiece (state.ToString ());
			break;
		case ("flower"):
			storeKid.EquipFlowerPiece (state.ToString ());
			break;
		case ("knight"):
			storeKid.EquipKnightPiece (state.ToString ());
			break;
		case ("mummy"):
			storeKid.EquipMummyPiece (state.ToString ());
			break;
		case ("skeleton"):
			storeKid.EquipSkeletonPiece (state.ToString ());
			break;
		case ("shark"):
			storeKid.EquipSharkPiece (state.ToString ());
			break;
		case ("puppy"):
			storeKid.EquipPuppyPiece (state.ToString ());
			break;
		case ("police"):
			storeKid.EquipPolicePiece (state.ToString ());
			break;
		case ("alien"):
			storeKid.EquipAlienPiece (state.ToString ());
			break;
		case ("flashlight"):
			storeKid.EquipFlashlight ();
			break;
		case ("torch"):
			storeKid.EquipTorch ();
			break;
		case ("fireflies"):
			storeKid.EquipFireflies ();
			break;
		case ("spotlight"):
			storeKid.EquipSpotlight ();
			break;
		case ("lantern"):
			storeKid.EquipLantern ();
			break;
		}
		
		//unequip current equipped item
		if (state == State.head) {
			if (equippedHeadPiece) {
				equippedHeadPiece.GetComponent<ItemInfo> ().state = ItemInfo.State.purchased;
			}
			
			equippedHeadPiece = curPiece.gameObject;
			StoreCurPiece (curHeadPieceNum);
		} else if (state == State.torso) {
			if (equippedTorsoPiece) {
				equippedTorsoPiece.GetComponent<ItemInfo> ().state = ItemInfo.State.purchased;
			}
			
			equippedTorsoPiece = curPiece.gameObject;
			StoreCurPiece (curTorsoPieceNum);
		} else if (state == State.legs) {
			if (equippedLegPiece) {
				equippedLegPiece.GetComponent<ItemInfo> ().state = ItemInfo.State.purchased;
			}
			
			equippedLegPiece = curPiece.gameObject;
			StoreCurPiece (curLegsPieceNum);
		} else if (state == State.lights) {
			if (equippedLightPiece) {
				equippedLightPiece.GetComponent<ItemInfo> ().state = ItemInfo.State.purchased;
			}
			
			equippedLightPiece = curPiece.gameObject;
			StoreCurPiece (curLightsPieceNum);
		}
		
		priceLabel.text = "Unequip";
		NGUITools.SetActive (coinObject, false);

		CheckForAchievements ();
	}

	/// <summary>
	/// Reads the saved slot values (index plus one, 0 meaning none) and reports an achievement when
	/// head, torso and legs hold the same value. For example, all three at 4 report tt_football.
	/// </summary>
	void CheckForAchievements ()
	{
		int headPieceNum = PlayerPrefs.GetInt ("head");
		int torsoPieceNum = PlayerPrefs.GetInt ("torso");
		int legPieceNum = PlayerPrefs.GetInt ("legs");

		if ((headPieceNum == legPieceNum) && (headPieceNum == torsoPieceNum)) {
			switch (headPieceNum) {
			case 1:
				DataManager.instance.ReportAchievement ("tt_cop");
				break;
			case 2:
				DataManager.instance.ReportAchievement ("tt_skeleton");
				break;
			case 3:
				DataManager.instance.ReportAchievement ("tt_ninja");
				break;
			case 4:
				DataManager.instance.ReportAchievement ("tt_football");
				break;
			case 5:
				DataManager.instance.ReportAchievement ("tt_knight");
				break;
			case 6:
				DataManager.instance.ReportAchievement ("tt_robot");
				break;
			case 7:
				DataManager.instance.ReportAchievement ("tt_puppy");
				break;
			case 8:
				DataManager.instance.ReportAchievement ("tt_shark");
				break;
			case 9:
				DataManager.instance.ReportAchievement ("tt_mummy");
				break;
			case 10:
				DataManager.instance.ReportAchievement ("tt_alien");
				break;
			case 11:
				DataManager.instance.ReportAchievement ("tt_flower");
				break;
			}
		}


	}
	
	/// <summary>
	/// Goes through the first four states (head, torso, legs, lights). For each slot with a saved
	/// value, it sets that index, displays and equips the piece, marks it equipped and pools it
	/// again. Afterwards it shows head item 0 and hides the store panel, while the lights index
	/// keeps its restored value.
	/// </summary>
	public void RestoreCurPieces ()
	{
		Debug.Log ("Restore cure pieces");
		//Cycle through the different parts
		for (int i = 0; i < 4; i++) {
			//set state to proper piece
			state = (State)i;
			//check playerprefs to see if a piece is stored in any of stages
			if (PlayerPrefs.GetInt (state.ToString ()) != 0) {
				//store the right nums for different pieces
				//set current to equipped pieces in options
				if (state == State.head) {
					// Saved values are the index plus one, so subtracting one gives the array
					// index; e.g. a stored 3 selects index 2.
					curHeadPieceNum = PlayerPrefs.GetInt (state.ToString ()) - 1;
				} else if (state == State.torso) {
					curTorsoPieceNum = PlayerPrefs.GetInt (state.ToString ()) - 1;
				} else if (state == State.legs) {
					curLegsPieceNum = PlayerPrefs.GetInt (state.ToString ()) - 1;
				} else if (state == State.lights) {
					curLightsPieceNum = PlayerPrefs.GetInt (state.ToString ()) - 1;
				}
				
				//recreate using the num stored and add piece to player
				DisplayPiece ();
				EquipItem (curPieceInfo.costumeType.ToString ());
				curPieceInfo.state = ItemInfo.State.equipped;
				ObjectPool.instance.PoolObject (curPiece.gameObject);
			}
		}
		// Head, torso and legs indices are reset so the store opens at the first costume.
		state = State.head;
		curHeadPieceNum = 0;
		curTorsoPieceNum = 0;
		curLegsPieceNum = 0;
		DisplayPiece ();
		
		NGUITools.SetActive (storePanel, false);
	}

	/// <summary>
	/// Applies each pooled item's saved PlayerPrefs value (0 when none is saved) through
	/// ItemInfo.SetState and returns the item to the pool. It then restores the equipped slots;
	/// this setup must come before any navigation.
	/// </summary>
	public void SetUpStore ()
	{
		for (int i = 0; i < headPieces.Length; i++) {
			int savedState = PlayerPrefs.GetInt (headPieces [i]);

			Transform headPiece = ObjectPool.instance.GetObjectForType (headPieces [i]).transform;
			headPiece.GetComponent<ItemInfo> ().SetState (savedState);
			ObjectPool.instance.PoolObject (headPiece.gameObject);
		}

		for (int i = 0; i < torsoPieces.Length; i++) {
			int savedState = PlayerPrefs.GetInt (torsoPieces [i]);

			Transform torsoPiece = ObjectPool.instance.GetObjectForType (torsoPieces [i]).transform;
			torsoPiece.GetComponent<ItemInfo> ().SetState (savedState);
			ObjectPool.instance.PoolObject (torsoPiece.gameObject);
		}

		for (int i = 0; i < legPieces.Length; i++) {
			int savedState = PlayerPrefs.GetInt (legPieces [i]);

			Transform legPiece = ObjectPool.instance.GetObjectForType (legPieces [i]).transform;
			legPiece.GetComponent<ItemInfo> ().SetState (savedState);
			ObjectPool.instance.PoolObject (legPiece.gameObject);
		}

		for (int i = 0; i < lights.Length; i++) {
			int savedState = PlayerPrefs.GetInt (lights [i]);

			Transform lightPiece = ObjectPool.instance.GetObjectForType (lights [i]).transform;
			lightPiece.GetComponent<ItemInfo> ().SetState (savedState);
			ObjectPool.instance.PoolObject (lightPiece.gameObject);
		}

		RestoreCurPieces ();
		return;
	}

	void StoreCurPiece (int curPieceNum)
	{
		// Saves the slot's index plus one under the state's name, so 0 means empty.
		// StoreCurPiece(-1) therefore clears the slot.
		PlayerPrefs.SetInt (state.ToString (), curPieceNum + 1);
		Debug.Log (state.ToString () + " " + curPieceNum.ToString ());
	}
	
	public void PurchaseButtonAction ()
	{
		// Ignored while a curtain change is in progress.
		if (readyForAction) {
			//choose correct action for either unpurchased or purchased states
			switch (curPieceInfo.state.ToString ()) {
			case "unpurchased":
				ShowConfirmation ();
				break;
			case "purchased":
				// Equip blocks touches, closes the curtain and marks the item equipped at once.
				// RunEquip follows after 0.5 seconds, and RemoveCurtain 0.5 seconds after that.
				NGUITools.SetActive (touchBlocker, true);
				readyForAction = false;
				Invoke ("RunEquip", 0.5f);
				curPieceInfo.state = ItemInfo.State.equipped;
				curtain.Play ("close");
				MusicManager.instance.PlayEquipSound ();
				break;
			case "equipped":
				// Unequip uses the same curtain timing through RunDequip. It reverts the item to
				// purchased and clears the saved slot.
				NGUITools.SetActive (touchBlocker, true);
				NGUITools.SetActive (coinObject, false);
				readyForAction = false;
				curtain.Play ("close");
				Invoke ("RunDequip", 0.5f);
				curPieceInfo.state = ItemInfo.State.purchased;
				priceLabel.text = "Equip";
				StoreCurPiece (-1);
				MusicManager.instance.PlayEquipSound ();
				break;
			case "coins":
				PurchaseCoins ();
				break;
			}
		}
	}
	
	void RunEquip ()
	{
		EquipItem (curPieceInfo.costumeType.ToString ());
		Invoke ("RemoveCurtain", 0.5f);
	}
	
	/// <summary>
	/// Ends the curtain sequence by opening the curtain and re-enabling input.
	/// </summary>
	void RemoveCurtain ()
	{
		curtain.Play ("open");
		MusicManager.instance.PlayDequipSound ();
		readyForAction = true;
		NGUITools.SetActive (touchBlocker, false);
	}
	
	void RunDequip ()
	{
		// Lights have no kid slot to clear. Instead, the lights branch below re-equips the
		// flashlight.
		if (state != State.lights) {
			storeKid.DequipItem (state.ToString ());
		}
		
		Invoke ("RemoveCurtain", 0.5f);

		//unequip current equipped item
		if (state == State.head) {
			if (equippedHeadPiece) {
				equippedHeadPiece = null;
			}
		} else if (state == State.torso) {
			if (equippedTorsoPiece) {
				equippedTorsoPiece = null;
			}
		} else if (state == State.legs) {
			if (equippedLegPiece) {
				equippedLegPiece = null;
			}
		} else if (state == State.lights) {
			if (equippedLightPiece) {
				equippedLightPiece = null;
			}
			//Reset to flashlight
			storeKid.EquipFlashlight ();
		}
	}

	void PurchaseCoins ()
	{
		Debug.Log (curPieceInfo.costumeType.ToString ());
		FlurryAndroid.logEvent ("PURCHASED_" + curPieceInfo.costumeType.ToString (), false);
		// Each social bonus grants 300 coins once: after opening the page it saves the coins and
		// sets its flag, which also makes DisplayPiece show USED.
		switch (curPieceInfo.costumeType.ToString ()) {
		case ("facebook"):
			if (PlayerPrefs.GetInt ("FacebookBonus") == 0) {
				Application.OpenURL ("http://www.facebook.com/ExampleGameStudio");
				TheGame.instance.totalCoins += 300;
				DataManager.instance.SetCoins ();
				PlayerPrefs.SetInt ("FacebookBonus", 1);
				priceLabel.text = "USED";
			}
			break;
		case ("twitter"):
			if (PlayerPrefs.GetInt ("TwitterBonus") == 0) {
				Application.OpenURL ("http://twitter.com/ExampleGameStudio");
				TheGame.instance.totalCoins += 300;
				DataManager.instance.SetCoins ();
				PlayerPrefs.SetInt ("TwitterBonus", 1);
				priceLabel.text = "USED";
			}
			break;
		}
	}
}
