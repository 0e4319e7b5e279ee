/*
 * Drives the player character. FixedUpdate turns device tilt, the Horizontal input axis or
 * on-screen button state into sideways velocity and facing, and Update triggers jumps and picks
 * the run or stand animation. The x scale of myLight works as the character's remaining life: each
 * Stun shrinks it and starts a stun, blink and invincibility window through Invoke timers, and a
 * hit at 1.5 or less ends the game instead. Jump, the delayed ApexAnimation, Fall and Landed chain
 * the jump animations, with readyForJump gating every jump. The Equip methods and DequipItem dress
 * the character by swapping bone textures from fixed index ranges of the inherited
 * textureSearchReplaceList.
 */
using UnityEngine;
using SmoothMoves;
using System;
using Random=UnityEngine.Random;

/// <summary>
/// Needs a rigidbody and a textureSearchReplaceList with at least 173 entries, since the highest
/// index read is 172 (EquipAlienPiece).
/// </summary>
public class BallControl : TextureFunctionMonoBehaviour {

    /// <summary>
    /// Horizontal speed per unit of input: FixedUpdate sets velocity.x to movement.x * force, so
    /// full input with force 1 moves 1 unit per second sideways.
    /// </summary>
    public float force = 1f;
    public bool facingRight = true;
    [SerializeField]
    Transform myLight;
    [SerializeField]
    float decrease;
    /// <summary>
    /// 0 means no button, 1 left, 2 right; SetPlayerDirection reads it only while tilt is off.
    /// </summary>
    public int movementDirection;
    /// <summary>
    /// When true, the Horizontal input axis is read instead of the device accelerometer.
    /// </summary>
    public bool simulateAccelerometer;
    /// <summary>
    /// Blocks movement, jumping and animation changes for 0.7 s after a hit.
    /// </summary>
    bool stunned = false;
    /// <summary>
    /// Must be true for Jump to act. Jump and OnEnable clear it, and nothing in this class sets it
    /// back to true.
    /// </summary>
    public bool readyForJump;
    [SerializeField]
    SmoothMoves.BoneAnimation playerAnimation;
    [SerializeField]
    ParticleSystem soulEscape;
    /// <summary>
    /// Lasts 2 s after a hit, longer than the 0.7 s stun, so a second hit during the blinking does
    /// nothing.
    /// </summary>
    bool invincible;
    /// <summary>
    /// Toggled by FlashPlayer on each tick to alternate the renderer between hidden and shown.
    /// </summary>
    bool flashOn;
    /// <summary>
    /// Scale restored by ResetLightSize; assigned in Start.
    /// </summary>
    Vector3 originalLightSize;

    /// <summary>
    /// Runs on every enable, not only the first, so the per-life flags are reset here rather than
    /// in Start.
    /// </summary>
    void OnEnable () {
        readyForJump = false;
        invincible = false;
        // Mid-game spawn: clear button steering, crossfade to the fall animation, and one second
        // later call Fall, which plays it again with Play unless a stun has begun by then.
        if(TheGame.instance.inGame) {
            readyForJump = false;
            movementDirection = 0;
            playerAnimation.CrossFade("fall");
            Invoke("Fall", 1f);
        }
    }
    
    // Use this for initialization
    void Start () {
        // Fixed at 15 on every axis, whatever scale the light has in the scene.
        originalLightSize = new Vector3(15,15,15);
    }

    /// <summary>
    /// Called on a hit. Above a light scale of 1.5 the character survives: it is stunned for 0.7 s
    /// and blinks while invincible for 2 s. At 1.5 or below it dies. Example with decrease 2: scale
    /// 5 becomes 3 after one hit, then 1 after another, and the next hit kills.
    /// </summary>
    public void Stun() {
        if(myLight.localScale.x > 1.5f)
        {
            // Hits that arrive while the character is still stunned or invincible are ignored, so
            // one collision cannot drain the light twice.
            if(stunned == false && invincible == false) {
                soulEscape.Play();

                playerAnimation.Play("scared");
                // Sideways and vertical speed are zeroed at the moment of the hit; only z is kept.
                rigidbody.velocity = new Vector3(0, 0, rigidbody.velocity.z);
                MusicManager.instance.PlayScaredSound();
                stunned = true;
                invincible = true;
                // Shrinks only if the result stays positive. For example, scale 1.8 with decrease
                // 2 would go below zero, so it stays at 1.8.
                if(myLight.localScale.x - decrease > 0) {
                    myLight.localScale = new Vector3(myLight.localScale.x - decrease, myLight.localScale.y - decrease, myLight.localScale.z);
                }
                // Timer order: the stun ends at 0.7 s, blinking ticks every 0.05 s, and
                // EndInvincible stops the blinking at 2 s, so FlashPlayer runs about 40 times.
                Invoke("Unstun",0.7f);
                InvokeRepeating("FlashPlayer", 0.05f, 0.05f);
                Invoke("EndInvincible", 2f);
            }
        } else {
            // Death path: the object goes back to the pool and its light is reset before GameOver
            // runs, so a later reuse starts at full light.
            TheGame.instance.DeathAnimation();
            ObjectPool.instance.PoolObject(gameObject);
            ResetLightSize();
            TheGame.instance.GameOver();
        }
    }

    /// <summary>
    /// Hides the renderer when flashOn is true and shows it otherwise, then flips the flag. At the
    /// 0.05 s repeat rate this gives a 0.1 s on/off cycle.
    /// </summary>
    void FlashPlayer() {
        if(flashOn) {
            playerAnimation.gameObject.renderer.enabled = false;
        } else {
            playerAnimation.gameObject.renderer.enabled = true;
        }
        flashOn = !flashOn;
    }

    /// <summary>
    /// Re-enables the renderer after cancelling the repeat, because the last flash may have left it
    /// hidden. flashOn keeps its last value, so the next blink can start on either phase.
    /// </summary>
    void EndInvincible() {
        CancelInvoke("FlashPlayer");
        invincible = false;
        playerAnimation.gameObject.renderer.enabled = true;
    }

    /// <summary>
    /// Only clears the flag; movement resumes on the next FixedUpdate and input on the next Update.
    /// </summary>
    void Unstun() {
        if(stunned == true) {
            stunned = false;
        }
    }

    /// <summary>
    /// Maps a button code to an x direction: 1 gives -1 and 2 gives +1. A 0 or any other value
    /// leaves curdir.x unchanged, which is 0 when the caller passes Vector3.zero.
    /// </summary>
    Vector3 SetPlayerDirection(Vector3 curdir, int direction) {
        if(direction == 1) {
            curdir.x = -1;
        }
        if(direction == 2) {
            curdir.x = 1;
        }
        return curdir;
    }

    /// <summary>
    /// Button handlers; the value they set is used only while tilt is off.
    /// </summary>
    public void SetDirectionLeft() {
        movementDirection = 1;
    }

    public void SetDirectionRight() {
        movementDirection = 2;
    }

    /// <summary>
    /// Called when no button is held, so with tilt off the character stops moving sideways.
    /// </summary>
    public void SetDirectionNil() {
        movementDirection = 0;
    }

    /// <summary>
    /// Physics-step movement. It is skipped entirely while stunned, so the velocity set in Stun is
    /// not overwritten.
    /// </summary>
    void FixedUpdate()
    {
        if(stunned == false) {
            Vector3 movement = Vector3.zero;
            if(simulateAccelerometer) {
                movement.x = Input.GetAxis("Horizontal");    
            } else {
                // Device tilt: the negated y acceleration is the input. It is used as it is within
                // ±0.15 and snapped to full speed beyond that. For example, y = -0.1 gives x =
                // 0.1, and y = -0.3 gives x = 1.
                movement.x = -Input.acceleration.y * 1;

                if(-Input.acceleration.y > 0.15f) {
                    movement.x = 1;//this is a more forgiving move right
                }

                if(-Input.acceleration.y < -0.15f) {
                    movement.x = -1;//this is more forgiving move left
                }

                // Caps the input vector at length 1.
                if(movement.sqrMagnitude > 1) {
                    movement.Normalize();
                }
            }
            // With tilt off, the on-screen buttons steer.
            if(TheGame.instance.tilt == false) {
                movement = SetPlayerDirection(Vector3.zero, movementDirection);
            }

            // Only x is driven by input; y and z keep their current physics values, so jumps and
            // falls carry on.
            rigidbody.velocity = new Vector3(movement.x * force, rigidbody.velocity.y, rigidbody.velocity.z);

            // Facing is set by the sign of the x scale: moving right sets it to -1 and moving left
            // to 1. Zero input keeps the last facing.
            if(movement.x > 0) {
                facingRight = true;
                gameObject.transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
            } else if(movement.x < 0) {
                facingRight = false;
                gameObject.transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
            }
        }
    }

    // Update is called once per frame
    void Update () {
        // Keyboard, touch and animation handling all pause while stunned.
        if(stunned == false) {
            if(Input.GetKeyDown("space") || Input.GetKeyDown("w"))
            {
                Jump();
            }
            // With tilt on, any touch jumps. This check fires on every frame a finger is down, and
            // readyForJump is what stops repeated jumps.
            if(TheGame.instance.tilt == true && Input.touchCount > 0) {
                Jump();
            }
            HandleAnimation();
        }
    }

    /// <summary>
    /// Sets vertical speed to 10 outright, keeping x and z, so jump height does not depend on the
    /// speed the character already had. Clearing readyForJump makes the next jump wait until it is
    /// set true again.
    /// </summary>
    public void Jump() {
        if(readyForJump == true && !stunned)
            {
            playerAnimation.CrossFade("standing");
            playerAnimation.CrossFade("jump");
            rigidbody.velocity = new Vector3(rigidbody.velocity.x, 10, rigidbody.velocity.z);
            readyForJump = false;
            Invoke("ApexAnimation", 0.3f);//this delays the apex animation a little so that it creates a pause in the air
            // Passes false here; Landed passes true.
            TheGame.instance.SaveLastY(false);
        }
    }

    /// <summary>
    /// Scheduled one second after a mid-game OnEnable; does nothing while stunned.
    /// </summary>
    public void Fall() {
        if(!stunned) {
            playerAnimation.Play("fall");
        }
    }

    /// <summary>
    /// Handles a landing: sound, the bottom animation and SaveLastY(true). All of it is skipped
    /// while stunned, and it does not set readyForJump.
    /// </summary>
    public void Landed() {
        if(!stunned) {
            MusicManager.instance.PlayPlayerLand();
            playerAnimation.Play("bottom");
            TheGame.instance.SaveLastY(true);
        }
    }

    /// <summary>
    /// Runs 0.3 s after Jump through Invoke; skipped if a stun began in between.
    /// </summary>
    void ApexAnimation() {
        if(!stunned) {
            playerAnimation.CrossFade("fall");
        }
    }

    /// <summary>
    /// Acts only while readyForJump is true: horizontal speed above 0.02 in either direction plays
    /// run, and anything slower plays standing. For example, vx 0.01 gives standing. The bottom
    /// check lets the landing animation finish before standing replaces it.
    /// </summary>
    void HandleAnimation() {
         if(readyForJump == true && !stunned)
         {
            // The 0.02 dead zone keeps tiny sideways drift from starting the run animation.
            bool gorunningdamnit = rigidbody.velocity.x >= 0.02f || rigidbody.velocity.x <= -0.02f;
            if(gorunningdamnit)
            {
                playerAnimation.CrossFade("run");
            } 
            else 
            {
                if(!playerAnimation.IsPlaying("bottom"))
                    playerAnimation.CrossFade("standing");
            }
        }
    }

    /// <summary>
    /// Above a scale of 2 it adds the given amount; at 2 or below it adds a fixed 3 and ignores the
    /// argument. For example, x 1.8 with increase 0.5 becomes 4.8, while x 4 becomes 4.5. z is
    /// never changed.
    /// </summary>
    public void IncreaseLightSize(float increase) {
        if(myLight.localScale.x > 2) {
          myLight.localScale = new Vector3(myLight.localScale.x + increase, myLight.localScale.y + increase, myLight.localScale.z);
        } else {
            myLight.localScale = new Vector3(myLight.localScale.x + 3, myLight.localScale.y + 3, myLight.localScale.z);
        }
    }

    /// <summary>
    /// Sets all three axes back to 15, including z, which the other light methods leave alone.
    /// </summary>
    public void ResetLightSize() {
        myLight.localScale = originalLightSize;
    }

    /// <summary>
    /// Every Equip…Piece method has the same shape. Head uses one texture index, torso five and
    /// legs seven, read from a consecutive block of textureSearchReplaceList. Head and torso also
    /// call RemoveExtraBones; legs do not. Ninja uses indices 13–25. A bodyPart that matches no
    /// case changes nothing.
    /// </summary>
    public void EquipNinjaPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[13]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[14]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[15]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[16]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[17]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[18]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[19]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[20]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[21]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[22]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[23]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[24]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[25]);
                break;
        }
    }
    /// <summary>
    /// Indices 56–68, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipFootballPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[56]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[57]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[58]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[59]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[60]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[61]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[62]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[63]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[64]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[65]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[66]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[67]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[68]);
                break;
        }
    }
    /// <summary>
    /// Indices 69–81, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipFlowerPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[69]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[70]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[71]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[72]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[73]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[74]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[75]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[76]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[77]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[78]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[79]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[80]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[81]);
                break;
        }
    }
    /// <summary>
    /// Indices 82–94, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipKnightPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[82]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[83]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[84]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[85]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[86]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[87]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[88]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[89]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[90]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[91]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[92]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[93]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[94]);
                break;
        }
    }
    /// <summary>
    /// Indices 95–107, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipMummyPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[95]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[96]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[97]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[98]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[99]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[100]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[101]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[102]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[103]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[104]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[105]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[106]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[107]);
                break;
        }
    }
    /// <summary>
    /// Indices 108–120, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipSkeletonPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[108]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[109]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[110]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[111]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[112]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[113]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[114]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[115]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[116]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[117]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[118]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[119]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[120]);
                break;
        }
    }
    /// <summary>
    /// Indices 121–133, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipSharkPiece(string bodyPart) {
       switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[121]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[122]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[123]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[124]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[125]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[126]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[127]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[128]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[129]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[130]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[131]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[132]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[133]);
                break;
        }
    }
    /// <summary>
    /// Indices 134–146, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipPuppyPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[134]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[135]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[136]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[137]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[138]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[139]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[140]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[141]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[142]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[143]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[144]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[145]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[146]);
                break;
        }
    }
    /// <summary>
    /// Indices 147–159, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipPolicePiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[147]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[148]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[149]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[150]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[151]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[152]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[153]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[154]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[155]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[156]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[157]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[158]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[159]);
                break;
        }
    }
    /// <summary>
    /// Indices 160–172, the highest indices any method here reads.
    /// </summary>
    public void EquipAlienPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[160]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[161]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[162]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[163]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[164]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[165]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[166]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[167]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[168]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[169]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[170]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[171]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[172]);
                break;
        }
    }
    /// <summary>
    /// Indices 0–12, the start of the list, same layout as EquipNinjaPiece.
    /// </summary>
    public void EquipRobotPiece(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[0]);
                RemoveExtraBones(bodyPart);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[1]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[2]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[3]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[4]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[5]);
                RemoveExtraBones(bodyPart);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[6]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[7]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[8]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[9]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[10]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[11]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[12]);
                break;
        }
    }
    /// <summary>
    /// For a head piece it applies entries 31–35 to hair_l, hair_r, hair_top, eyes and mouth. For a
    /// torso piece it applies entry 36 to backpack. Legs touch no extra bones. DequipItem later
    /// rewrites every one of these bones.
    /// </summary>
    void RemoveExtraBones(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("hair_l", textureSearchReplaceList[31]);
                playerAnimation.ReplaceBoneTexture("hair_r", textureSearchReplaceList[32]);
                playerAnimation.ReplaceBoneTexture("hair_top", textureSearchReplaceList[33]);
                playerAnimation.ReplaceBoneTexture("eyes", textureSearchReplaceList[34]);
                playerAnimation.ReplaceBoneTexture("mouth", textureSearchReplaceList[35]);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("backpack", textureSearchReplaceList[36]);
                break;
            case "legs":
                break;

        }
    }
    /// <summary>
    /// Undoes an equip for one part using entries 37–55. It rewrites the main bones plus the extra
    /// bones RemoveExtraBones changed: six bones for head, six for torso and seven for legs. No
    /// bone an equip touched keeps the piece's texture.
    /// </summary>
    public void DequipItem(string bodyPart) {
        switch (bodyPart)
        {
            case "head":
                playerAnimation.ReplaceBoneTexture("head", textureSearchReplaceList[37]);
                playerAnimation.ReplaceBoneTexture("hair_l", textureSearchReplaceList[38]);
                playerAnimation.ReplaceBoneTexture("hair_r", textureSearchReplaceList[39]);
                playerAnimation.ReplaceBoneTexture("eyes", textureSearchReplaceList[40]);
                playerAnimation.ReplaceBoneTexture("mouth", textureSearchReplaceList[41]);
                playerAnimation.ReplaceBoneTexture("hair_top", textureSearchReplaceList[42]);
                break;
            case "torso":
                playerAnimation.ReplaceBoneTexture("backpack", textureSearchReplaceList[43]);
                playerAnimation.ReplaceBoneTexture("hand_r", textureSearchReplaceList[44]);
                playerAnimation.ReplaceBoneTexture("hand_l", textureSearchReplaceList[45]);
                playerAnimation.ReplaceBoneTexture("arm_r", textureSearchReplaceList[46]);
                playerAnimation.ReplaceBoneTexture("arm_l", textureSearchReplaceList[47]);
                playerAnimation.ReplaceBoneTexture("body", textureSearchReplaceList[48]);
                break;
            case "legs":
                playerAnimation.ReplaceBoneTexture("pant_L", textureSearchReplaceList[49]);
                playerAnimation.ReplaceBoneTexture("pant_R", textureSearchReplaceList[50]);
                playerAnimation.ReplaceBoneTexture("pant_round", textureSearchReplaceList[51]);
                playerAnimation.ReplaceBoneTexture("shoe_L", textureSearchReplaceList[52]);
                playerAnimation.ReplaceBoneTexture("shoe_R", textureSearchReplaceList[53]);
                playerAnimation.ReplaceBoneTexture("leg_L", textureSearchReplaceList[54]);
                playerAnimation.ReplaceBoneTexture("leg_R", textureSearchReplaceList[55]);
                break;
        }
    }
    /// <summary>
    /// All five light items write the same light bone from entries 26–30, so whichever light was
    /// equipped last is the one shown.
    /// </summary>
    public void EquipFlashlight() {
        playerAnimation.ReplaceBoneTexture("light", textureSearchReplaceList[26]);
    }
    public void EquipSpotlight() {
        playerAnimation.ReplaceBoneTexture("light", textureSearchReplaceList[27]);
    }
    public void EquipTorch() {
        playerAnimation.ReplaceBoneTexture("light", textureSearchReplaceList[28]);
    }
    public void EquipFireflies() {
        playerAnimation.ReplaceBoneTexture("light", textureSearchReplaceList[29]);
    }
    public void EquipLantern() {
        playerAnimation.ReplaceBoneTexture("light", textureSearchReplaceList[30]);
    }
}
