/*
 * Drives a Unity player character from CFInput buttons. Update runs each frame: it drains a fuel
 * scrollbar while Fire2 is held, starts jump and attack coroutines, and passes rewards to the
 * scene's LevelManager when the fuel runs out. The coroutines own the timed state. JumpProcess
 * switches gravity and upward movement on and off, and each AttackProcess holds a static flag for
 * its duration, so only one attack runs at a time. Death sets a dead flag, takes a life and later
 * restores health.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PlayerController : MonoBehaviour
{
	public bool isbusy = false;
	
	public AnimationClip idleAnimation;
	public bool useIdleAnimation2 = false;
	public AnimationClip idleAnimation2;
	
	public AnimationClip runAnimation;
	public bool useWalkAnimation = false;
	public AnimationClip walkAnimation;
	public bool walkIsDefault = false;
	
	public AnimationClip jumpAnimation;
	public float delayBeforeJump = 0.2F;
	
	public AnimationClip dieAnimation;
	public float WaitAfterDeath = 1.0F;
	
	public AnimationClip attackAnimation;
	public float timeOfAttack = 1.5F;//возможность атаки (кулаки)
	public int damageFromAttack;
	/// <summary>
	/// Only Start copies damageFromAttack here, so later edits to the instance field are not seen
	/// through this static.
	/// </summary>
	public static int damage1;
	public AudioClip SoundOfAttack;//звук атаки
	
	public bool useAtack2 = false;
	public AnimationClip attackAnimation2;
	public float timeOfAttack2 = 2.65F;//возможность атаки (меч)
	public int damageFromAttack2;
	public static int damage2;
	public AudioClip SoundOfAttack2;//звук атаки
	
	public bool useAtack3 = false;
	public AnimationClip attackAnimation3;
	public float timeOfAttack3 = 2.65F;//возможность атаки (стрелы)
	public int damageFromAttack3;
	public static int damage3;
	public AudioClip SoundOfAttack3;//звук атаки
	
	
	public float runSpeed = 5.0F;
	public float walkSpeed = 1.0F;
	public float jumpSpeed = 7.0F;
	public float jumpHeight = 0.5F;
	public float turnAnglePerSec = 80.0F;
	
	

	System.Random randIdle;
		
	public string goForwardKey = "w";
	public string goBackwardKey = "s";
	public string turnLeftKey = "a";
	public string turnRightKey = "d";
	public string jumpKey = "space";
	
	
	public string walk_runChange = "f";
	public string attack1Key = "e";
	public string attack2Key = "r";
	public string attack3Key = "t";
	
  	
	bool chosenIdle = false;
	bool walking;
	bool turningR = false;
	bool turningL = false;
	bool jumping = false;
	bool jumpingNow = false;
	/// <summary>
	/// Static, so shared by every instance; each is true while its attack coroutine waits, and
	/// Update starts a new attack only when all three are false.
	/// </summary>
	public static bool attack = false;
	public static bool attack2 = false;
	public static bool attack3 = false;
	bool going = false;
	bool dead = false;

	public Scrollbar fuel;

	public float timeRemaining = 5;

	private int food = 0;
	private int Power = 50;



    private void Start()
	
    {
		food = 0;
		isbusy = false;

		 // Scrollbar.size is clamped to 0..1, so the default 5 gives a full bar; at the drain rate
		 // in Update, holding Fire2 empties it in about 3 seconds.
		 fuel.size = timeRemaining;
		
		damage1 = damageFromAttack;
		damage2 = damageFromAttack2;
		damage3 = damageFromAttack3;

		randIdle = new System.Random();
		if(walkIsDefault){walking = true;}
    }



    void Update()
	{
		LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

		if(CFInput.GetButton("Fire2") && useAtack2)
        {
			
			// Multiplying by deltaTime makes the drain about one third of the bar per second at
			// any frame rate.
			fuel.size -= 0.33333334f * Time.deltaTime;
           
		}

		// Clearing useAtack2 at the end makes this reward run once, and it also blocks the Fire2
		// drain and attack until the flag is set again.
		if(fuel.size <= 0 && useAtack2)
		{
   		 lvl.eatbar.SetActive(false);
		 lvl.UpdateScr(25);
		 lvl.UpdateTime(15.0f);
         lvl.AddHealth(10);
		 fuel.size = timeRemaining;
		 useAtack2 = false;
		}
		
		if(!dead)
		{
			/*Jump and Gravity*/
			/*Jump and Gravity*/
			/*Jump and Gravity*/
			if(jumpingNow)
			{
				// Translate uses local space by default, so this rises jumpSpeed units per second
				// along the character's own up axis.
				transform.Translate(0, jumpSpeed*Time.deltaTime, 0);
			}	
			// The jumping flag stays true for the whole JumpProcess, so holding Jump cannot start
			// overlapping jumps.
			if(CFInput.GetButton("Jump") && !jumping)
			{
				StartCoroutine(JumpProcess());
			}
			/*Jump and Gravity*/
			/*Jump and Gravity*/
			/*Jump and Gravity*/
			
			/*Attack*/
			/*Attack*/
			/*Attack*/

if(CFInput.GetButton("Fire1") && attack == false && attack2 == false && attack3 == false)
{
				
				

				chosenIdle = false;//иначе атака сразу может смениться обычной idle анимацией
				
				// Play() with no argument plays the clip just assigned as the default.
				transform.gameObject.GetComponent<Animation>().clip = attackAnimation;
				transform.gameObject.GetComponent<Animation>().Play();



				StartCoroutine(AttackProcess());
				
			}
			// The same Fire2 press also drains fuel in the block above.
			if(CFInput.GetButton("Fire2") && attack == false && attack2 == false && attack3 == false && useAtack2)
			{
				chosenIdle = false;//иначе атака сразу может смениться обычной idle анимацией
				transform.gameObject.GetComponent<Animation>().clip = attackAnimation2;
				transform.gameObject.GetComponent<Animation>().Play();
				StartCoroutine(AttackProcess2());
			}
			if(CFInput.GetButton("Fire3") && attack == false && attack2 == false && attack3 == false && useAtack3)
			{
				chosenIdle = false;//иначе атака сразу может смениться обычной idle анимацией
				transform.gameObject.GetComponent<Animation>().clip = attackAnimation3;
				transform.gameObject.GetComponent<Animation>().Play();
				StartCoroutine(AttackProcess3());
			}
			/*Attack*/
			/*Attack*/
			/*Attack*/
		}

    }
	
	
	void Die()
	{
		// This guard keeps repeated calls from taking more than one life. The dead flag also stops
		// jump and attack input in Update until DieAndAgain clears it.
		if(!dead)
		{
			dead = true;
			
			gameObject.GetComponent<Animation>().clip = dieAnimation;
			gameObject.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			gameObject.GetComponent<Animation>().Play();
			
			LevelManager.lives--;
			StartCoroutine(DieAndAgain());
		}
	}
	
	void OnTriggerEnter (Collider other) {
		
		LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
		
		if(other.gameObject.tag == "Canvasactive")
		{
			// Deactivating the touched object keeps it from triggering again.
			other.gameObject.SetActive(false);
			lvl.mate = true;
		}
		
	}
	
	void OnTriggerExit(Collider other){
		return;
	}
	
	IEnumerator DieAndAgain()
	{
		// Once WaitAfterDeath has passed, the looping death clip is stopped, health is reset to
		// its maximum and input is allowed again.
		yield return new WaitForSeconds(WaitAfterDeath);
		gameObject.GetComponent<Animation>().Stop();	
				
		LevelManager.playerH = LevelManager.playerMH;
		dead = false;
		
		gameObject.GetComponent<Animation>().Stop();
	}
	
	/*Jump and Gravity*/
	/*Jump and Gravity*/
	/*Jump and Gravity*/
	IEnumerator JumpProcess()
	{
		jumping = true;
		
		// With the defaults, the jump waits 0.2 s, then rises 0.5 s at 7 units/s (3.5 units) with
		// gravity off. It then needs 1.0 s more before another jump, 1.7 s in total.
		yield return new WaitForSeconds(delayBeforeJump);
		
		jumpingNow = true;
		GetComponent<Rigidbody>().useGravity = false;
		
		yield return new WaitForSeconds(jumpHeight);
		
		GetComponent<Rigidbody>().useGravity = true;
		jumpingNow = false;
		
		yield return new WaitForSeconds(jumpHeight * 2);
		jumping = false;
	}
	/*Jump and Gravity*/
	/*Jump and Gravity*/
	/*Jump and Gravity*/
	
	
	/*Attack*/
	/*Attack*/
	/*Attack*/
	
	IEnumerator AttackProcess()
	{
		attack = true;
		// All three attacks share one AudioSource, so a new attack sound replaces any clip already
		// playing.
		GetComponent<AudioSource>().clip = SoundOfAttack;
		GetComponent<AudioSource>().Play();
		// This wait is the cooldown; with the default 1.5 s, Fire1 cannot start another attack
		// sooner.
		yield return new WaitForSeconds(timeOfAttack);
		attack = false;
	}
	IEnumerator AttackProcess2()
	{
		attack2 = true;
		GetComponent<AudioSource>().clip = SoundOfAttack2;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(timeOfAttack2);
		attack2 = false;
	}
	IEnumerator AttackProcess3()
	{
		attack3 = true;
		GetComponent<AudioSource>().clip = SoundOfAttack3;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(timeOfAttack3);
		attack3 = false;
	}
	/*Attack*/
	/*Attack*/
	/*Attack*/
}
