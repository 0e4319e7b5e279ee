/*
 * Holds one shop item's display text, price, bonus type, purchase state and costume type; the
 * enums list the costumes, coin packs and social entries, the bonus kinds, and the purchase
 * states.
 */
using UnityEngine;

public class ItemInfo : MonoBehaviour {
		
	public enum Costume {
		flashlight,
		torch,
		fireflies,
		lantern,
		spotlight,
		robot,
		football,
		ninja,
		flower,
		knight,
		mummy,
		skeleton,
		shark,
		puppy,
		police,
		alien,
		coinPack1,
		coinPack2,
		coinPack3,
		coinPack4,
		coinPack5,
		videoCoinPack,
		facebook,
		twitter
	}
	public enum BonusType {
		none,
		radius,
		decay,
		magnet,
		speed,
		jump,
		stun
	}
	public enum State {
		unpurchased,
		purchased,
		equipped,
		coins
	}
	
	public string itemName;
	public string itemDescription;
	public string itemBonus;
	public int price;
	public BonusType bonusType;
	public State state;
	public Costume costumeType;
	
	/// <summary>
	/// Maps a stored number to a state: 1 purchased, 2 equipped; 0 or any other value leaves state
	/// unchanged.
	/// </summary>
	public void SetState(int stateNum){
		switch(stateNum){
			case 0:
			break;
			case 1:
				state = State.purchased;
			break;
			case 2:
				state = State.equipped;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
