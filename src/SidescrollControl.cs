/*
 * Moves a side-scrolling player with a CharacterController, using keys A, D and the down arrow
 * together with UI button callbacks. The button methods only set flags, resize the controller and
 * death trigger, or start coroutines. Update turns those flags into movement, model turning,
 * animation crossfades and the timed end of attacks and spells. Attacks and spells follow one
 * pattern: a button sets a can-flag, Update turns it into a start time, the last time follows
 * Time.time while the action is active, and once the gap passes a limit the action ends and
 * gravity returns to -9.8. Start fills character, the sound sources and, for sex 0 or 1, the
 * animator and model transform, so it must run before Update or any button.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

[Serializable]
[RequireComponent (typeof(CharacterController))]
public class SidescrollControl : MonoBehaviour
{
	/// <summary>
	/// Upward speed that jumpButton gives. While airborne, Update removes 39.2 per second at
	/// gravity -9.8, so velocity.y reaches zero after about 0.59 seconds.
	/// </summary>
	private float jumpSpeed = 23.0f;
	public Transform followPoint;
	public GameObject male;
	public GameObject female;
	
	
	private Transform thisTransform;
	private CharacterController character;
	
	/// <summary>
	/// Update adds this to each frame's move. Jumping and air gravity change y, and x is zeroed on
	/// the ground.
	/// </summary>
	public Vector3 velocity;
	
	bool canJump = true;
	private bool canJump2;
	
	public Animation charAnimator;
	public Transform charTransform;
	
	private float spellStartTime = 0;
	private float spellLastTime = 0;
	
	private float attackStartTime = 0;
	private float attackLastTime = 0;
	
	public AudioSource sfxJump;
	public AudioSource sfxSword;
	public AudioSource sfxSpell;

	
	public float speed = 4;
	
	public bool isJumping1;
	public bool isJumping2;
	
	public bool isWallJumping;
	int wallJumpCounter;
	
	private float currentX;
	/// <summary>
	/// Holds the previous frame's local x, which Update compares with currentX to set idle.
	/// </summary>
	private float lastX;
	/// <summary>
	/// True when local x did not change since the last Update, including when a wall blocks the
	/// player while a direction is held.
	/// </summary>
	public bool idle;
	
	public GameObject startButton;
	
	public bool isSwiping;
	public bool isSlipping;
	
	public bool isSitting;
	
	private float startX = 0;
	private float startY = 0; 
	private float endX = 0;
	private float endY = 0;
	private bool startGesture = false;

	private float startX2 = 0;
	private float startY2 = 0; 
	private float endX2 = 0;
	private float endY2 = 0;
	private bool startGesture2 = false;
	
	/// <summary>
	/// Resized together with the controller by jumpButton, slideButtonEvent and sitButton.
	/// </summary>
	public BoxCollider deathTriggerCollider;
	
	public bool isHanging;
	
	public int weapon;
	
	public bool isForward = true;
	public bool isTeleport;
	
	public bool canWallJump;
	public Vector3 wallVelocity;
	
	public bool moveL;
	public bool moveR;
	/// <summary>
	/// Tracks the model's yaw in steps of 20 between 0 and 180. From 180, holding left turns the
	/// model for 9 frames to reach 0.
	/// </summary>
	public float currentDegree = 180;
	
	public bool clicked;
	
	/// <summary>
	/// Holds clicked true for 0.3 seconds; it takes effect only when started with StartCoroutine.
	/// </summary>
	public IEnumerator dClick()
	{
		clicked = true;
		yield return new WaitForSeconds(.3f);
		clicked = false;
		
	}
	
	public void endAnim()
	{
		charAnimator.CrossFade("swordStance", 0.5f);
	}
	
	/// <summary>
	/// Works only on the ground. It cancels hanging, sitting, sliding and swiping and restores the
	/// standing collider values that sitButton also uses: height 2, center 1, trigger center 0.94
	/// and size 1.83.
	/// </summary>
	public void jumpButton()
	{
		if (character.isGrounded == true)
		{
			sfxJump.Play ();
			
			charAnimator.CrossFade("swordStance", 0.0f);
			charAnimator.CrossFade ("jump", 0.0f);
			
			velocity.y = jumpSpeed;
			isJumping1 = true;
			
			//colliders
			isHanging = false;
			
			isSitting = false;
			isSliding = false;
			isSwiping = false;
			

			character.height = 2;
			character.center = new Vector3 (character.center.x, 1, character.center.z);
			
			deathTriggerCollider.center = new Vector3 (deathTriggerCollider.center.x, 0.94f, deathTriggerCollider.center.z);
			deathTriggerCollider.size = new Vector3 (deathTriggerCollider.size.x, 1.83f, deathTriggerCollider.size.z);
		}
	}
	
	public GameObject swordTrail;
	
	/// <summary>
	/// Turns on swordTrail 0.1 seconds after it starts; nothing in this class turns it off.
	/// </summary>
	public IEnumerator startTrail()
	{
		yield return new WaitForSeconds(0.1f);
		swordTrail.SetActive(true);
	}
	
	public void wallJump()
	{
		canWallJump = true;
	}
	
	
	
	public bool canSlide;
	public bool isSliding;
	/// <summary>
	/// Shrinks the controller to 0.5 high while sliding. It also cancels any attack, so the strike
	/// animations stop being forced in Update.
	/// As reset does, it lets the next Update end the attack's kill window and its gravity.
	/// </summary>
	public void slideButtonEvent()
	{
		// In this class only jumpButton and attackButtonEvent clear isSliding after Start, so a
		// second slide needs one of them first.
		if (character.isGrounded == true && isSliding == false)
		{
			canSlide = true;
			isSliding = true;
			isSwiping = true;
			
			//colliders
			character.height = 0.5f;
			character.center = new Vector3 (character.center.x, 0.82f, character.center.z);
			// Only the trigger's center moves; its size stays as it was.
			deathTriggerCollider.center = new Vector3 (deathTriggerCollider.center.x, -0.5f, deathTriggerCollider.center.z);
			
			isAttacking = false;
			attackStartTime = 0;
			attackLastTime = 1;
		}
	}
	
	public bool canAttack;
	public bool isAttacking;
	public bool canKill;
	public bool gotPower;
	
	int attackRandom;
	/// <summary>
	/// Starts an attack unless one is running or the player sits. It only sets canAttack, which
	/// Update turns into isAttacking and canKill on the next frame and ends 0.6 seconds later.
	/// attackRandom then picks the strike clip that Update crossfades to.
	/// </summary>
	public void attackButtonEvent()
	{
		if (isAttacking == false && isSitting == false)
		{
			sfxSword.Play();
			
			if (character.isGrounded == false)
			{
				// Physics.gravity applies to the whole scene. It stays at -5 until Update ends the
				// attack and sets it back to -9.8, so the player drops more slowly during an air
				// attack.
				Physics.gravity = new Vector3 (Physics.gravity.x, -5, Physics.gravity.z);
			}
			
			// This is 0 or 1 and picks swordStrike1 or swordStrike2.
			attackRandom = Random.Range(0, 2);
			
			charAnimator["swordStrike1"].speed = 1.5f;
			charAnimator["swordStrike2"].speed = 1.5f;
			
			canAttack = true;
			isSliding = false;
			
			if (character.isGrounded == true)
			{
			// When a strike clip still lingers on the ground, cutting to the move or stance clip
			// at once lets Update crossfade into the new strike from there.
			if ((charAnimator.IsPlaying("swordStrike1") || charAnimator.IsPlaying ("swordStrike2")) && idle == false)
				charAnimator.CrossFade (currentMoveAnim, 0.0f);
			}
			
			if (character.isGrounded == true)
			{
			if ((charAnimator.IsPlaying("swordStrike1") || charAnimator.IsPlaying ("swordStrike2")) && idle == true)
				charAnimator.CrossFade ("swordStance", 0.0f);
			}
			
			if (character.isGrounded == false)
				charAnimator.CrossFade ("jump", 0.0f);
		}
	}
	
	public GameObject spellEffectR;
	public GameObject spellEffectL;
	public Transform swordTransform;
	
	public bool canSpell;
	public bool isSpelling;
	
	public bool isR = true;
	public bool isL = false;
	
	/// <summary>
	/// Works like attackButtonEvent but uses swordStrike3 and a 0.7 second window, and spawns a
	/// spell effect on the facing side 0.4 seconds later. When spellActive is false it opens the
	/// spell menu on the object named Canvas instead.
	/// </summary>
	public void spellButtonEvent()
	{
		if (isSpelling == false && isSitting == false && spellActive == true)
		{
			sfxSpell.Play();
			
			if (character.isGrounded == false)
			{
				Physics.gravity = new Vector3 (Physics.gravity.x, -5, Physics.gravity.z);
			}
			
			charAnimator["swordStrike3"].speed = 2;
			
			canSpell = true;
				
			if (character.isGrounded == true)
			{
			if ((charAnimator.IsPlaying("swordStrike1") || charAnimator.IsPlaying ("swordStrike2")) && idle == false)
				charAnimator.CrossFade (currentMoveAnim, 0.0f);
			}
			
			if (character.isGrounded == true)
			{
			if ((charAnimator.IsPlaying("swordStrike1") || charAnimator.IsPlaying ("swordStrike2")) && idle == true)
				charAnimator.CrossFade ("swordStance", 0.0f);
			}
			
			if (character.isGrounded == false)
				charAnimator.CrossFade ("jump", 0.0f);
			
			
			// Every setter in this class changes isR and isL together with opposite values, so
			// exactly one coroutine starts.
			if (isR == true)
			StartCoroutine(emitSpellR());
			
			if (isL == true)
			StartCoroutine(emitSpellL());
			
			
			isSpelling = false;
		}
		
		
		if (spellActive == false)
			GameObject.Find ("Canvas").SendMessage("openSpellMenu");
	}
	
	public bool spellActive = true;
	public string currentMoveAnim = "runSword";
	
	/// <summary>
	/// Toggles between run at speed 4 and sprint at speed 6 and is ignored while sitting. It
	/// crossfades only when the old clip is playing; otherwise Update picks up currentMoveAnim
	/// later.
	/// </summary>
	public void runButtonEvent()
	{	
		
		if (isSitting == false)
		if (currentMoveAnim == "runSword")
		{
			currentMoveAnim = "sprintSword";
			if (charAnimator.IsPlaying("runSword"))
			charAnimator.CrossFade("sprintSword", 0.2f);
			speed = 6;
		}
		else if (currentMoveAnim == "sprintSword")
		{
			currentMoveAnim = "runSword";
			if (charAnimator.IsPlaying("sprintSword"))
			charAnimator.CrossFade("runSword", 0.2f);
			speed = 4;
		}
	}
	
	/// <summary>
	/// Spawns the effect at the sword's position with the player's rotation, 0.4 seconds after it
	/// starts.
	/// </summary>
	public IEnumerator emitSpellR()
	{
		yield return new WaitForSeconds(0.4f);
		Instantiate(spellEffectR, swordTransform.position, transform.rotation);
	}
	
	public IEnumerator emitSpellL()
	{
		yield return new WaitForSeconds(0.4f);
		Instantiate(spellEffectL, swordTransform.position, transform.rotation);
	}
	
	public bool isMi = true;
	/// <summary>
	/// A press makes moveL and moveR exclusive; the Up handlers clear only their own flag.
	/// </summary>
	public void buttonL()
	{
		followPoint.localPosition = new Vector3 (-3f, followPoint.localPosition.y, followPoint.localPosition.z);
		
		moveL = true;
		moveR = false;
		
		isL = true;
		isR = false;
	}
	public void buttonLUp()
	{
		moveL = false;
	}
	
	public void buttonR()
	{
		followPoint.localPosition = new Vector3 (4.4f, followPoint.localPosition.y, followPoint.localPosition.z);
		
		moveR = true;
		moveL = false;

		isR = true;
		isL = false;
	}
	public void buttonRUp()
	{
		moveR = false;
	}
	
	/// <summary>
	/// Toggles crouching between the 0.5-high and the standing collider values. Update chooses
	/// crouch or crouchRun from idle each frame.
	/// </summary>
	public void sitButton()
	{
		if (isSitting == false)
		{
			isSitting = true;
			
			//colliders
			character.height = 0.5f;
			
			character.center = new Vector3 (character.center.x, 0.5f, character.center.z);
			deathTriggerCollider.center = new Vector3 (deathTriggerCollider.center.x, 0.58f, deathTriggerCollider.center.z);
			deathTriggerCollider.size = new Vector3 (deathTriggerCollider.size.x, 1, deathTriggerCollider.size.z);
		}
		else 
		{
			isSitting = false;
			character.height = 2;
			
			character.center = new Vector3 (character.center.x, 1, character.center.z);
			deathTriggerCollider.center = new Vector3 (deathTriggerCollider.center.x, 0.94f, deathTriggerCollider.center.z);
			deathTriggerCollider.size = new Vector3 (deathTriggerCollider.size.x, 1.83f, deathTriggerCollider.size.z);
		}	
	}
	
	public bool isThirdP;
	
	public void changeDirToBackward()
	{
		isForward = false;
	}
	
	public void changeDirToForward()
	{
		isForward = true;
	}
	
	public thirdP thirdPController;
	
	/// <summary>
	/// isLe, isMi and isRi track three positions. Left moves from middle to left or from right to
	/// middle, and it is ignored when already left; thirdPController.left runs only on an accepted
	/// move.
	/// </summary>
	public void thirdPLeft()
	{
		if (isLe == false)
		{
			thirdPController.left();
			if (isMi == true)
			{
				isLe = true;
				isMi = false;
			}
			else 
			{
				isRi = false;
				isMi = true;
			}
		}
	}
	
	public void thirdPRight()
	{
		if (isRi == false)
		{
			thirdPController.right();
			if (isMi == true)
			{
				isRi = true;
				isMi = false;
			}
			else 
			{
				isLe = false;
				isMi = true;
			}
		}
	}
	
	public bool isLe;
	public bool isRi;
	
	/// <summary>
	/// Like the run-to-sprint branch of runButtonEvent, but without the sitting or current-clip
	/// checks.
	/// </summary>
	public void doSprint()
	{
		currentMoveAnim = "sprintSword";
		if (charAnimator.IsPlaying("runSword"))
		charAnimator.CrossFade("sprintSword", 0.2f);
		speed = 6;
	}
	
	/// <summary>
	/// Puts attackLastTime at 1 and attackStartTime at 0 so the next Update sees a gap over 0.6.
	/// That ends any attack and restores normal gravity.
	/// </summary>
	public void reset()
	{
		
		if (isThirdP == false)
		{
			speed = 4;
			currentMoveAnim = "runSword";
		}
		
		isSitting = false;		
		isJumping1 = false;
		isAttacking = false;
		
		// Zeroing velocity also stops any jump rise in progress.
		velocity = Vector3.zero;
		
		attackStartTime = 0;
		attackLastTime = 1;
	}
	
	public void Start()
	{
		Application.targetFrameRate = 60;
		
		gotPower = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved "sex" the female model
		// and "powerFe" are used. Any other value leaves gotPower false and keeps the
		// inspector-set animator.
		if (PlayerPrefs.GetInt("sex") == 1) //IsMale
		{
			if (PlayerPrefs.GetInt("power") == 1)
			gotPower = true;
		}
		else if (PlayerPrefs.GetInt("sex") == 0) //IsFemale
		{
			if (PlayerPrefs.GetInt("powerFe") == 1)
			gotPower = true;
		}
		
		
		if(PlayerPrefs.GetInt("sex") == 1)
		{
			male.SetActive(true);
			female.SetActive(false);
			
			charAnimator = male.GetComponent("Animation") as Animation;
			charTransform = male.GetComponent(typeof(Transform)) as Transform;
		}
		else if (PlayerPrefs.GetInt("sex") == 0)
		{
			male.SetActive(false);
			female.SetActive(true);
			
			charAnimator = female.GetComponent("Animation") as Animation;
			charTransform = female.GetComponent(typeof(Transform)) as Transform;
		}
		
		GameObject.Find("timer").SendMessage("startTimer");
		
		spellActive = true;
		
		sfxJump = GameObject.Find("sfxJump").GetComponent(typeof(AudioSource)) as AudioSource;
		
		sfxSword = GameObject.Find("sfxSword").GetComponent(typeof(AudioSource)) as AudioSource;
		
		sfxSpell = GameObject.Find("sfxSpell").GetComponent(typeof(AudioSource)) as AudioSource;
		
		speed = 4;
		
		isJumping1 = false;
		
		isWallJumping = false;
		idle = false;
		
		canSlide = false;
		isSliding = false;
		
		isSwiping = false;
		
		wallJumpCounter = 0;
		
		startX = 0;
		startY = 0;
		endX = 0;
		endY = 0;
		startGesture = false;
		
		startX2 = 0;
		startY2 = 0;
		endX2 = 0;
		endY2 = 0;
		startGesture2 = false;
		
		
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		
		charAnimator.CrossFade("swordStance", 0.0f);
		
		// Level 12 also runs EndlessSetup.
		if (PlayerPrefs.GetInt ("currentLevel") == 12)
		StartCoroutine(EndlessSetup());
	}
	
	/// <summary>
	/// Turns on thirdPController at pos 0 and switches to sprint. After 1.5 seconds it holds moveR,
	/// so the player runs right with no input until buttonRUp or buttonL.
	/// </summary>
	public IEnumerator  EndlessSetup()
	{
		Debug.Log("endless setup");
		thirdPController.enabled = true;
		thirdPController.pos = 0;
		
		if (currentMoveAnim == "runSword")
		{
			currentMoveAnim = "sprintSword";
			if (charAnimator.IsPlaying("runSword"))
			charAnimator.CrossFade("sprintSword", 0.2f);
			speed = 6;
		}
		
		yield return new WaitForSeconds(1.5f);
		moveR = true;
		moveL = false;
		isR = true;
		isL = false;
	}
	
	public void Update()
	{
		currentX = transform.localPosition.x;
		
		// Exact equality is used, so any change in x at all counts as moving.
		if (currentX == lastX)
		{
			idle = true;
		}
		
		else idle = false;
		
		lastX = transform.localPosition.x ;
		
		Vector3 move = Vector3.zero;
		
		if (Input.GetKey (KeyCode.A) || moveL == true)
		{
			move = Vector3.left * speed;
			
			if (currentDegree > 0)
			{
				charTransform.Rotate(Vector3.down * 20);
				currentDegree -= 20;		
			}
		}
		
		// D is checked after A and overwrites move, so holding both moves right.
		if (Input.GetKey (KeyCode.D) || moveR == true)
		{
			move = Vector3.right * speed;
			
			if (currentDegree < 180)
			{
				charTransform.Rotate(Vector3.up * 20);
				currentDegree += 20;				
			}
		}

		if (Input.GetKey(KeyCode.A))
		{
			followPoint.localPosition = new Vector3 (-3f, followPoint.localPosition.y, followPoint.localPosition.z);
			
			isL = true;
			isR = false;
		}
		if (Input.GetKey (KeyCode.D))
		{
			followPoint.localPosition = new Vector3 (4.4f, followPoint.localPosition.y, followPoint.localPosition.z);
			
			isR = true;
			isL = false;
		}
		
		
		if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			sitButton();
		}
		
		if (character.isGrounded == false)
		{			
			// While airborne, gravity builds velocity at four times Physics.gravity.y.
			velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime  * 4;
			
			if (charAnimator.IsPlaying ("jump") && isAttacking == true && attackRandom == 0)
			charAnimator.CrossFade("swordStrike1", 0.2f);
			if (charAnimator.IsPlaying ("jump") && isAttacking == true && attackRandom == 1)
			charAnimator.CrossFade ("swordStrike2", 0.2f);
			if (charAnimator.IsPlaying ("jump") && isSpelling == true)
			charAnimator.CrossFade ("swordStrike3", 0.2f);
		}
		
		// Move is input times speed plus velocity plus gravity, scaled by deltaTime. At speed 4,
		// zero velocity, gravity -9.8 and 1/60 second this is about (0.067, -0.163, 0). The
		// constant downward part keeps the controller touching the ground.
		move += velocity;
		move += Physics.gravity;
		move *= Time.deltaTime;
		character.Move(move);
		
		
		// isGrounded here reflects the Move just made.
		if (character.isGrounded == true)
		{
			velocity.x = 0;
			
			if (isAttacking == true && attackRandom == 0)
			charAnimator.CrossFade("swordStrike1", 0.2f);
			if (isAttacking == true && attackRandom == 1)
			charAnimator.CrossFade ("swordStrike2", 0.2f);
			if (isSpelling == true)
			charAnimator.CrossFade("swordStrike3", 0.2f);
			
			isJumping1 = false;
			isJumping2 = false;
			
			if (charAnimator.IsPlaying("jump") && idle == false)
			charAnimator.CrossFade (currentMoveAnim, 0.2f);
			
			if (charAnimator.IsPlaying("jump") && idle == true)
			charAnimator.CrossFade ("swordStance", 0.2f);
			
			if ((charAnimator.IsPlaying("swordStance")) && idle == false)
			charAnimator.CrossFade (currentMoveAnim, 0.4f);
			
			if ((charAnimator.IsPlaying(currentMoveAnim)) && idle == true)
			charAnimator.CrossFade ("swordStance", 0.8f);

			
			if (charAnimator.IsPlaying ("swordStrike1") || charAnimator.IsPlaying ("swordStrike2"))
			{
			if (idle == true && isAttacking == false)
			charAnimator.CrossFade ("swordStance", 0.2f);
			}
			if (charAnimator.IsPlaying ("swordStrike1") || charAnimator.IsPlaying ("swordStrike2"))
			{
			if (idle == false && isAttacking == false)
			charAnimator.CrossFade (currentMoveAnim, 0.2f);
			}
			
			if (charAnimator.IsPlaying ("swordStrike3") && idle == true && isSpelling == false)
			charAnimator.CrossFade ("swordStance", 0.2f);
			if (charAnimator.IsPlaying ("swordStrike3") && idle == false && isSpelling == false)
			charAnimator.CrossFade (currentMoveAnim, 0.2f);
			
			// Crouch clips are chosen again every frame while sitting; the block below returns to
			// stance once sitting ends.
			if (isSitting == true && idle == true)
			{
				charAnimator.CrossFade ("crouch", 0.4f);
			}
			if (isSitting == true && idle == false)
			{
				charAnimator.CrossFade ("crouchRun", 0.4f);
			}
			
			if (charAnimator.IsPlaying("crouch") || charAnimator.IsPlaying("crouchRun"))
			{
			if (isSitting == false)
			charAnimator.CrossFade ("swordStance", 0.4f);
			}
		}
	
		// Spell timing: canSpell stamps spellStartTime, and spellLastTime follows Time.time while
		// spelling. After 0.7 seconds the spell ends and gravity goes back to -9.8.
		if (isSpelling == true)
			spellLastTime = Time.time;
		
		if (canSpell == true)
		{
			spellStartTime = Time.time;
			canSpell = false;
			
			isSpelling = true;
		}
		
		if (spellLastTime - spellStartTime > 0.7f)
		{
			isSpelling = false;
			// Resetting spellLastTime keeps the gap at zero, so this block does not run again every
			// frame.
			spellLastTime = spellStartTime;
			
			Physics.gravity = new Vector3 (Physics.gravity.x, -9.8f, Physics.gravity.z);
		}
		
		if (isAttacking == true)
			attackLastTime = Time.time;
		
		if (canAttack == true)
		{
			attackStartTime = Time.time;
			canAttack = false;
			
			isAttacking = true;
			canKill = true;
		}
		
		// Example: an attack stamped at 5.00 seconds with attackLastTime 5.62 gives a gap of 0.62,
		// so the attack ends. Gravity is set to -9.8 even if no air attack lowered it.
		if (attackLastTime - attackStartTime > 0.6f)
		{
			isAttacking = false;
			canKill = false;
			
			attackLastTime = attackStartTime;
			
			Physics.gravity = new Vector3 (Physics.gravity.x, -9.8f, Physics.gravity.z);
		}
	}
	
	
	public void buttonLR()
	{
	}
	public void buttonLRUp()
	{
		
	}

	public void buttonRR()
	{
	}
	public void buttonRRUp()
	{
		
	}
}
