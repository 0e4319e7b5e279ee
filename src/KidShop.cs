/*
 * Re-skins the shop's preview character by swapping SmoothMoves bone textures, picking each
 * replacement by a fixed index into the inherited textureSearchReplaceList. Each outfit method
 * takes a body part string and swaps that part's bones. For head and torso it also calls
 * RemoveExtraBones to switch the hair, face and backpack bones. DequipItem instead sets every bone
 * of the part to a separate default set. After the preview changes, every public method except
 * SwitchHeads takes an AtomBall object from ObjectPool, calls the same-named BallControl method
 * with the same argument, and hands the object back with PoolObject. The indices form fixed
 * blocks, so the list's contents must stay in that order.
 */
using UnityEngine;
using SmoothMoves;

/// <summary>
/// Index layout of textureSearchReplaceList as used here: Robot 0-12, Ninja 13-25, lights 26-30,
/// extra-bone covers 31-36, defaults 37-55. The later outfits start at Football 56, Flower 69,
/// Knight 82, Mummy 95, Skeleton 108, Shark 121, Puppy 134, Police 147 and Alien 160. Each outfit
/// takes 13 slots, so the list needs at least 173 entries or the highest indices fail.
/// </summary>
public class KidShop : TextureFunctionMonoBehaviour
{
	/// <summary>
	/// The SmoothMoves BoneAnimation of the preview character, filled through Unity serialization;
	/// every method except SwitchHeads dereferences it, so it must be assigned before any of them
	/// run.
	/// </summary>
	[SerializeField]
	BoneAnimation storeKid;
		
	/// <summary>
	/// Only writes a log line; it changes no bone and does not reach the pooled ball.
	/// </summary>
	public void SwitchHeads ()
	{
		Debug.Log("being called");
	}
	
	/// <summary>
	/// Puts every bone of the given part back to the defaults in slots 37-55: head sets six bones
	/// (37-42), torso six including the backpack (43-48), legs seven (49-55). Unlike the outfit
	/// methods it sets the hair, face and backpack bones directly, not through RemoveExtraBones. It
	/// also uses different textures for them (38-42 and 43 instead of 31-35 and 36).
	/// </summary>
	public void DequipItem (string bodyPart)
	{
		// Matching is exact and case-sensitive; an unrecognised string changes no bone here but is
		// still forwarded to the ball below.
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[37]); 
			storeKid.ReplaceBoneTexture("hair_l", textureSearchReplaceList[38]);
			storeKid.ReplaceBoneTexture("hair_r", textureSearchReplaceList[39]);
			storeKid.ReplaceBoneTexture("eyes", textureSearchReplaceList[40]);
			storeKid.ReplaceBoneTexture("mouth", textureSearchReplaceList[41]);
			// In this head block hair_top comes last (42), after eyes and mouth, whereas
			// RemoveExtraBones puts hair_top before eyes.
			storeKid.ReplaceBoneTexture("hair_top", textureSearchReplaceList[42]);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("backpack", textureSearchReplaceList[43]);
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[44]);
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[45]);
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[46]);
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[47]);
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[48]);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[49]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[50]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[51]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[52]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[53]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[54]);
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[55]); 
			break;
		// Lights have no default texture here, so the light bone keeps its current texture while
		// the ball still receives the lights call.
		case "lights":
			break;
		}
		
		// Mirror step shared by the public methods: take an AtomBall object from ObjectPool, call
		// its BallControl with the same body part, then hand the object back through PoolObject.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().DequipItem(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
		
	/// <summary>
	/// Ninja block, 13 slots from 13: head 13, torso 14-18, legs 19-25. Within every outfit block
	/// the slot order is head, hand_r, hand_l, arm_r, arm_l, body, pant_L, pant_R, pant_round,
	/// shoe_L, shoe_R, leg_L, leg_R.
	/// </summary>
	public void EquipNinjaPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[13]); 
			// The outfit supplies only a head texture. RemoveExtraBones switches hair, eyes and
			// mouth to slots 31-35, and DequipItem later puts its own defaults back on them.
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[14]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[15]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[16]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[17]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[18]);
			// Torso outfits give the backpack bone no texture of their own; RemoveExtraBones sets
			// it to slot 36.
			RemoveExtraBones (bodyPart);
			break;
		// The legs case skips RemoveExtraBones; its legs branch would do nothing anyway.
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[19]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[20]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[21]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[22]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[23]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[24]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[25]);  
			break;
		}
		
		// Same mirror step as in DequipItem, forwarding the Ninja call.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipNinjaPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Football block starts at 56: head 56, torso 57-61, legs 62-68, in the same slot order as the
	/// Ninja block.
	/// </summary>
	public void EquipFootballPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[56]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[57]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[58]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[59]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[60]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[61]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[62]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[63]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[64]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[65]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[66]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[67]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[68]);  
			break;
		}
		
		// Mirrors the Football change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipFootballPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Flower block starts at 69: head 69, torso 70-74, legs 75-81.
	/// </summary>
	public void EquipFlowerPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[69]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[70]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[71]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[72]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[73]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[74]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[75]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[76]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[77]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[78]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[79]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[80]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[81]);  
			break;
		}
		
		// Mirrors the Flower change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipFlowerPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Knight block starts at 82. Each slot is the block start plus its fixed offset, so leg_R,
	/// offset 12, is 82 + 12 = 94, and head is 82 + 0.
	/// </summary>
	public void EquipKnightPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[82]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[83]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[84]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[85]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[86]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[87]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[88]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[89]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[90]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[91]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[92]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[93]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[94]);  
			break;
		}
		
		// Mirrors the Knight change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipKnightPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Mummy block starts at 95: head 95, torso 96-100, legs 101-107.
	/// </summary>
	public void EquipMummyPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[95]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[96]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[97]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[98]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[99]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[100]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[101]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[102]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[103]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[104]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[105]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[106]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[107]);  
			break;
		}
		
		// Mirrors the Mummy change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipMummyPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Skeleton block starts at 108: head 108, torso 109-113, legs 114-120.
	/// </summary>
	public void EquipSkeletonPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[108]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[109]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[110]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[111]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[112]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[113]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[114]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[115]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[116]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[117]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[118]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[119]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[120]);  
			break;
		}
		
		// Mirrors the Skeleton change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipSkeletonPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Shark block starts at 121: head 121, torso 122-126, legs 127-133.
	/// </summary>
	public void EquipSharkPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[121]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[122]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[123]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[124]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[125]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[126]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[127]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[128]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[129]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[130]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[131]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[132]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[133]);  
			break;
		}
		
		// Mirrors the Shark change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipSharkPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Puppy block starts at 134: head 134, torso 135-139, legs 140-146.
	/// </summary>
	public void EquipPuppyPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[134]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[135]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[136]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[137]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[138]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[139]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[140]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[141]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[142]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[143]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[144]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[145]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[146]);  
			break;
		}
		
		// Mirrors the Puppy change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipPuppyPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Police block starts at 147: head 147, torso 148-152, legs 153-159.
	/// </summary>
	public void EquipPolicePiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[147]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[148]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[149]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[150]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[151]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[152]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[153]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[154]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[155]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[156]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[157]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[158]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[159]);  
			break;
		}
		
		// Mirrors the Police change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipPolicePiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Alien block starts at 160: head 160, torso 161-165, legs 166-172. Slot 172 is the highest
	/// index used in this class.
	/// </summary>
	public void EquipAlienPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[160]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[161]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[162]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[163]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[164]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[165]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[166]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[167]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[168]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[169]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[170]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[171]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[172]);  
			break;
		}
		
		// Mirrors the Alien change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipAlienPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Sets the bones an outfit leaves untextured. For head, hair_l, hair_r, hair_top, eyes and
	/// mouth take slots 31-35; for torso, the backpack takes 36. Legs or any other string change
	/// nothing. Being private, it is reached only from the outfit methods and is never forwarded to
	/// the ball.
	/// </summary>
	void RemoveExtraBones (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("hair_l", textureSearchReplaceList[31]); 
			storeKid.ReplaceBoneTexture("hair_r", textureSearchReplaceList[32]); 
			storeKid.ReplaceBoneTexture("hair_top", textureSearchReplaceList[33]); 
			storeKid.ReplaceBoneTexture("eyes", textureSearchReplaceList[34]);
			storeKid.ReplaceBoneTexture("mouth", textureSearchReplaceList[35]); 
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("backpack", textureSearchReplaceList[36]);
			break;
		// Present only so legs is listed; no extra bones belong to it.
		case "legs":
			break;
		}
	}
	
	
	/// <summary>
	/// Robot block occupies the first 13 slots: head 0, torso 1-5, legs 6-12. Apart from the
	/// indices it runs the same sequence as every other outfit method.
	/// </summary>
	public void EquipRobotPiece (string bodyPart)
	{
		switch (bodyPart)
		{
		case "head":
			storeKid.ReplaceBoneTexture("head", textureSearchReplaceList[0]); 
			RemoveExtraBones (bodyPart);
			break;
		case "torso": 
			storeKid.ReplaceBoneTexture("hand_r", textureSearchReplaceList[1]); 
			storeKid.ReplaceBoneTexture("hand_l", textureSearchReplaceList[2]); 
			storeKid.ReplaceBoneTexture("arm_r", textureSearchReplaceList[3]); 
			storeKid.ReplaceBoneTexture("arm_l", textureSearchReplaceList[4]); 
			storeKid.ReplaceBoneTexture("body", textureSearchReplaceList[5]);
			RemoveExtraBones (bodyPart);
			break;
		case "legs":
			storeKid.ReplaceBoneTexture("pant_L", textureSearchReplaceList[6]); 
			storeKid.ReplaceBoneTexture("pant_R", textureSearchReplaceList[7]); 
			storeKid.ReplaceBoneTexture("pant_round", textureSearchReplaceList[8]); 
			storeKid.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[9]); 
			storeKid.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[10]); 
			storeKid.ReplaceBoneTexture("leg_L", textureSearchReplaceList[11]); 
			storeKid.ReplaceBoneTexture("leg_R", textureSearchReplaceList[12]);  
			break;
		}
		
		// Mirrors the Robot change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipRobotPiece(bodyPart);
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// The five light items all write the single light bone: flashlight 26, spotlight 27, torch 28,
	/// fireflies 29, lantern 30. Equipping one therefore overwrites whichever light was shown. They
	/// take no body part, and the ball call they forward carries no argument.
	/// </summary>
	public void EquipFlashlight ()
	{
		Debug.Log("Equipping Flashlight");
		storeKid.ReplaceBoneTexture("light", textureSearchReplaceList[26]);
		
		// Same mirror step as the outfit methods, calling the parameterless BallControl method.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipFlashlight();
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Slot 27; replaces any other light on the shared bone.
	/// </summary>
	public void EquipSpotlight ()
	{
		storeKid.ReplaceBoneTexture("light", textureSearchReplaceList[27]);
		
		// Mirrors the spotlight change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipSpotlight();
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Slot 28; replaces any other light on the shared bone.
	/// </summary>
	public void EquipTorch ()
	{
		storeKid.ReplaceBoneTexture("light", textureSearchReplaceList[28]);
		
		// Mirrors the torch change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipTorch();
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Slot 29; replaces any other light on the shared bone.
	/// </summary>
	public void EquipFireflies ()
	{
		storeKid.ReplaceBoneTexture("light", textureSearchReplaceList[29]);
		
		// Mirrors the fireflies change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipFireflies();
		ObjectPool.instance.PoolObject(_ball);
	}
	
	/// <summary>
	/// Slot 30, the last light slot, just before the extra-bone covers start at 31.
	/// </summary>
	public void EquipLantern ()
	{
		storeKid.ReplaceBoneTexture("light", textureSearchReplaceList[30]);
		
		// Mirrors the lantern change on the pooled AtomBall.
		GameObject _ball = ObjectPool.instance.GetObjectForType("AtomBall");
		_ball.GetComponent<BallControl>().EquipLantern();
		ObjectPool.instance.PoolObject(_ball);
	}

	

}
