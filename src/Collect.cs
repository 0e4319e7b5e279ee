/*
 * Turns a pickup into a candy of a chosen or random type and color, then pulls it toward the ball
 * once touched and reports it to the game. RandomCandy rolls a rarity tier and color, and
 * ChooseCandy applies a given pair. Both set the points, the texture and the save name passed to
 * TheGame.Collect. FixedUpdate runs the pull-in, then pools the object and resets its lerp state
 * for reuse.
 */
using UnityEngine;

public class Collect : MonoBehaviour {

	private int points = 200;
	
	[SerializeField]
	private int candy1_Points, candy2_Points, candy3_Points, candy4_Points, candy5_Points;

	private GameObject playerBall;
	private bool collect;
	private Transform myTransform;
	private Vector3 hitPosition;
	private float lerpPercent = 0.01f;
	private float lerpSpeed = 0.01f;

	[SerializeField]
	private Texture[] candy1Texture, candy2Texture, candy3Texture, candy4Texture, candy5Texture;
	
	private int colorNum;
	private int candyNum;
	private string saveName;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	public void RandomCandy(){
		// Integer Random.Range excludes its upper bound, so value is 1–59 and colorNum is 1–4;
		// SetCandy indexes textures with colorNum.
		int value = Random.Range(1, 60);
		colorNum = Random.Range(1, 5);
		SetCandy(value, colorNum);
	}
	
	/// <summary>
	/// Candy numbers 1–5 select an array, and colorNumber picks its 1-based entry; any other number
	/// returns the second candy1 texture.
	/// </summary>
	public Texture GetCandyTexture(int number, int colorNumber){
		if(number == 5){
			return candy5Texture[colorNumber - 1];
		}
		else if(number == 4){
			return candy4Texture[colorNumber - 1];
		}
		else if(number == 3){
			return candy3Texture[colorNumber - 1];
		}
		else if(number == 2){
			return candy2Texture[colorNumber - 1];
		}
		else if(number == 1){
			return candy1Texture[colorNumber - 1];
		}
		
		return candy1Texture[1];
	}
	
	public void ChooseCandy(string candyChoice, string candyVariation){
		// int.Parse throws on text that is not a whole number, so both strings must be plain
		// integers such as "3" and "2".
		print(int.Parse(candyChoice) + "_" + int.Parse(candyVariation));
		SpecifyCandy(int.Parse(candyChoice), int.Parse(candyVariation));
	}
	
	/// <summary>
	/// Same mapping as GetCandyTexture, but it also stores tier and points; for a number outside
	/// 1–5 only saveName changes, built from the previous candyNum.
	/// </summary>
	void SpecifyCandy(int number, int colorNumber){
		if(number == 5){
			candyNum = 5;
			points = candy5_Points;
			renderer.material.mainTexture = candy5Texture[colorNumber - 1];
		}
		else if(number == 4){
			candyNum = 4;
			points = candy4_Points;
			renderer.material.mainTexture = candy4Texture[colorNumber - 1];
		}
		else if(number == 3){
			candyNum = 3;
			points = candy3_Points;
			renderer.material.mainTexture = candy3Texture[colorNumber - 1];
		}
		else if(number == 2){
			candyNum = 2;
			points = candy2_Points;
			renderer.material.mainTexture = candy2Texture[colorNumber - 1];
		}
		else if(number == 1){
			candyNum = 1;
			points = candy1_Points;
			renderer.material.mainTexture = candy1Texture[colorNumber - 1];
		}
		
		saveName = "Candy" + candyNum.ToString() + "_" + colorNumber.ToString();
	}
	
	void SetCandy(int chance, int colorNumber){

		// Tiers out of 59 rolls: 1 gives candy 5, 2–5 candy 4, 6–15 candy 3, 16–30 candy 2, and
		// 31–59 candy 1.
		if(chance <= 1){
			candyNum = 5;
			points = candy5_Points;
			renderer.material.mainTexture = candy5Texture[colorNum - 1];
		}
		else if(chance <= 5){
			candyNum = 4;
			points = candy4_Points;
			renderer.material.mainTexture = candy4Texture[colorNum - 1];		
		}
		else if(chance <= 15){
			candyNum = 3;
			points = candy3_Points;
			renderer.material.mainTexture = candy3Texture[colorNum - 1];		
		}
		else if(chance <= 30){
			candyNum = 2;
			points = candy2_Points;
			renderer.material.mainTexture = candy2Texture[colorNum - 1];		
		}
		else if(chance <= 60){
			candyNum = 1;
			points = candy1_Points;
			renderer.material.mainTexture = candy1Texture[colorNum - 1];
		}
		
		// E.g. tier 3 with color 2 saves as "Candy3_2".
		saveName = "Candy" + candyNum.ToString() + "_" + colorNum.ToString();
	}

	void OnTriggerEnter(Collider ball){
		if(ball.tag == "Ball"){
			playerBall = ball.gameObject;
			collect = true;
			// The pull starts from where the candy was hit.
			hitPosition = myTransform.position;
			// Only an object named "Coin" plays the light sound.
			if(name == "Coin"){
				MusicManager.instance.PlayLightSound();
			}
		}
	}
	
	void FixedUpdate(){
		if(collect){
			// Lerps from the fixed hit point toward the ball's current position, so the candy
			// chases a moving ball; z is kept.
			float lerpSpotX = Mathf.Lerp(hitPosition.x, playerBall.transform.position.x, lerpPercent);
			float lerpSpotY = Mathf.Lerp(hitPosition.y, playerBall.transform.position.y, lerpPercent);
			myTransform.position = new Vector3(lerpSpotX, lerpSpotY, myTransform.position.z);
			// The step grows every frame: the percent runs 0.01, 0.02, 0.04, 0.07, 0.11 and so on,
			// passing 0.9 at about 0.92 on the 13th physics step.
			lerpPercent += lerpSpeed;
			lerpSpeed += 0.01f;

			if(lerpPercent >= 0.9f){
				TheGame.instance.Collect(name, saveName, points);
				ObjectPool.instance.PoolObject(gameObject);
				collect = false;
				// Both values are reset so a pooled candy starts its next pull from the beginning.
				lerpPercent = 0.01f;
				lerpSpeed = 0.01f;
			}
		}
	}
}
