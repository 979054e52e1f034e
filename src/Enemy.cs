/*
 * Update drives this enemy's behaviour each frame: it clamps and regenerates Health, runs a
 * one-time death sequence at zero Health, and switches animation clips as activation changes.
 * While active it faces the player; otherwise it patrols between its spawn position and PointToGo.
 * Activate, DeActivate or being hit set activation, and the Attack coroutine then drains
 * LevelManager.playerH while the player stays in the trigger. Player hits arrive through
 * OnTriggerStay from PlayerController's static flags. On death, EnemyPlayer's layer picks which
 * LevelManager flag is cleared, and enemydead swaps cameras for five seconds before hiding
 * EnemyPlayer.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Standing enemies loop idleAnimation when inactive, while MovingBetweenPoints enemies loop
/// runAnimation and patrol in Update.
/// </summary>
public enum movementType {
    Standing,
    MovingBetweenPoints
}

/// <summary>
/// Needs Animation and AudioSource components on the same object, an object tagged Player in the
/// scene, and EnemyPlayer assigned, because Update reads its layer every frame.
/// </summary>
public class Enemy : MonoBehaviour {
    public bool Agressive;
    public float Health;
    public float MaxHeath;
    public bool EnableRegeneration;
    public int Damage;

    /// <summary>
    /// Health gained per second while EnableRegeneration is set, scaled by Time.deltaTime, so 0.15
    /// takes about 6.7 seconds to restore one point.
    /// </summary>
    public float RegenerationPerSecond = 0.15f;
    /// <summary>
    /// Minimum gap between two player hits, enforced by the takingDamage flag.
    /// </summary>
    public float TimeBetweenTakingDamage = 1.0f;
    public float TimeBetweenAttacks = 1.0f;
    public float MovementSpeed = 1.0f;

    public Transform target2;

    public AnimationClip idleAnimation;
    public AnimationClip runAnimation;
    public AnimationClip attackAnimation;
    public AnimationClip dieAnimation;

    public GameObject Objectwithanim;
    public GameObject EnemyPlayer;

    /// <summary>
    /// Read by enemydead to decide whether to run the camera swap and reward; it is left false once
    /// that coroutine finishes.
    /// </summary>
    public bool isbusy = false;

    [HideInInspector]
    public LevelManager lvl;

    private Transform target;


    public movementType Movement;

    // For movement between points
    public Vector3 PointToGo;

    public AudioClip sound_fail;
    public AudioClip soundScreeming;

    public int ScoreForKilling;
    public int BonusesForKilling;
    public int AddHealthForKilling;
    public int RemoveHealthForKilling;
    /// <summary>
    /// Held true for five seconds by waitSeconds after either sound starts.
    /// </summary>
    bool soundPlayed = false;



    /// <summary>
    /// Set synchronously inside each TakeDamage coroutine before its first yield. Within one
    /// OnTriggerStay call, only the first matching attack flag (attack, then attack2, then attack3)
    /// lands a hit.
    /// </summary>
    private bool takingDamage = false;

    public float dist;

    /// <summary>
    /// Latches after the death branch runs; every death branch and animation block tests it so the
    /// sequence runs once.
    /// </summary>
    private bool dead = false;

    /// <summary>
    /// activeEn is the real activation state. onceNotActive and onceActive record which animation
    /// was last started, so each clip is played once per state change rather than every frame.
    /// </summary>
    private bool activeEn = false;
    private bool onceNotActive = true;
    private bool onceActive = false;

    private bool plNear = false;

    /// <summary>
    /// True while the player is inside this trigger; Attack only deals damage when it is set.
    /// </summary>
    public bool goodAttack = false;

    /// <summary>
    /// False while heading from startPoint to PointToGo, true while heading back.
    /// </summary>
    private bool toPoint = false;
    private Vector3 startPoint;
    private bool move = false;
    /// <summary>
    /// Makes the run clip start only on the first frame that patrolling begins.
    /// </summary>
    private bool firstMove = false;

    /// <summary>
    /// Reference time for the current patrol leg; elapsed time since it, times MovementSpeed, gives
    /// distance covered.
    /// </summary>
    private float startTime;

    public EnemyHealth ehealth;



    /// <summary>
    /// The spawn position is recorded here as the patrol's start point.
    /// </summary>
    void Start() {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        startPoint = transform.position;
        startTime = Time.time;
        soundPlayed = false;
    }

    /// <summary>
    /// Switches the AudioSource to the non-looping sound_fail clip at full volume; called from
    /// every death branch.
    /// </summary>
    void Play_FailSound() {
        GetComponent<AudioSource>().Stop();
        if (!GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().clip = sound_fail;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().loop = false;
            GetComponent<AudioSource>().Play();
            StartCoroutine("waitSeconds");
        }
    }
	
	/// <summary>
	/// Same as Play_FailSound but loops soundScreeming; started on each Attack that lands.
	/// </summary>
	void Play_Screeming(){
		GetComponent<AudioSource>().Stop();
        if (!GetComponent<AudioSource>().isPlaying) {
            GetComponent<AudioSource>().clip = soundScreeming;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().Play();
			StartCoroutine("waitSeconds");
        }
	} 
    
    IEnumerator waitSeconds() {
        soundPlayed = true;
        yield return new WaitForSeconds(5);
        soundPlayed = false;
    }

    /// <summary>
    /// Runs after death: spawns lvl.backgroundeffect at EnemyPlayer's pose, shows eatbar and sets
    /// player.useAtack2. If isbusy is false it then switches to Cam2 and hides gameplayobj for five
    /// seconds before restoring them, adding 20 time, 5 health and 25 score, and hiding eatbar.
    /// EnemyPlayer is deactivated at the end in both cases.
    /// </summary>
    IEnumerator enemydead() {
        LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        PlayerController player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        Instantiate(lvl.backgroundeffect, EnemyPlayer.transform.position, EnemyPlayer.transform.rotation);
        lvl.eatbar.SetActive(true);
        player.useAtack2 = true;
        if (isbusy == false) {
            lvl.Cam1.enabled = false;
            lvl.Cam2.enabled = true;
            lvl.gameplayobj.SetActive(false);
            yield return new WaitForSeconds(5);
            lvl.Cam1.enabled = true;
            lvl.Cam2.enabled = false;
            lvl.UpdateTime(20);
            lvl.AddHealth(5);
            lvl.UpdateScr(25);
            lvl.gameplayobj.SetActive(true);
            lvl.eatbar.SetActive(false);
            player.useAtack2 = false;
            isbusy = true;

        }
        isbusy = false;
        EnemyPlayer.SetActive(false);

    }

    /// <summary>
    /// Order matters: the health clamp and regeneration run before the death checks, so a lethal
    /// hit is seen in the same frame, and the death branches set dead before the animation blocks
    /// below test it.
    /// </summary>
    void Update() {
        if (Health > MaxHeath) {
            Health = MaxHeath;
        }

        // Regeneration stops at MaxHeath; any overshoot from one frame's step is clamped by the
        // check above on the next frame.
        if (EnableRegeneration && Health < MaxHeath) {
            Health += RegenerationPerSecond * Time.deltaTime;
        }

        // Each branch matches one EnemyPlayer layer (8 through 20, then 22) and clears the
        // LevelManager flag for that layer. An enemy on a layer with no branch, such as 21, keeps
        // Health at or below zero without dying.
        if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 8) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();
			
			// The local lvl found here shadows the public lvl field, which none of these branches
			// use.
			LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            // Every branch adds 25 score and 15 time. Layers 8 and 13 also call AddHealth(10), and
            // all branches except layer 8 also apply AddHealthForKilling and
            // RemoveHealthForKilling directly to playerH.
            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            lvl.AddHealth(10);
            lvl.cow = false;
			
            
            // enemydead and the fail sound start in the same frame as the die clip, which uses
            // ClampForever so it holds its last pose.
            StartCoroutine(enemydead());
            Play_FailSound();

        }

        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 9) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.zebra = false;
            StartCoroutine(enemydead());
            Play_FailSound();
			LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }

        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 10) {
            
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
			lvl.UpdateTime(15);
            
            lvl.crocodile = false;
            StartCoroutine(enemydead());
            Play_FailSound();
			
            
            
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;
            // Here dead is set at the end of the branch, but still within the same frame, so the
            // next frame's !dead test already excludes this branch.
            dead = true;
        }

        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 11) {
			dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.wolf = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;
			
        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 12) {
			dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);

           
            lvl.stag = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 13) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            lvl.AddHealth(10);
            lvl.rabbit = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 14) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.bear = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 15) {
            
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.goat = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;
            dead = true;
        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 16) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.rhino = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 17) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            lvl.tiger = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 18) {
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            
            lvl.gorilla = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;
			dead = true;
        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 19) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);

            lvl.deer = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 20) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            lvl.cheetah = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }
        else if (Health <= 0 && !dead && EnemyPlayer.gameObject.layer == 22) {
            dead = true;
            GetComponent<Animation>().clip = dieAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
            GetComponent<Animation>().Play();

            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;

            lvl.UpdateScr(25);
            lvl.UpdateTime(15);
            lvl.fox = false;
            StartCoroutine(enemydead());
            Play_FailSound();
            LevelManager.playerH += AddHealthForKilling;
            LevelManager.playerH -= RemoveHealthForKilling;

        }

        // Flips once to the run clip when patrolling first begins; move is set further down, so
        // this takes effect one frame after patrolling starts.
        if (move && !firstMove) {
            firstMove = true;
            GetComponent<Animation>().clip = runAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.Loop;
            GetComponent<Animation>().Play();
        }

        // Fires when activation has just been lost: onceNotActive is false only after the attack
        // block ran. It restores the idle or run clip for the movement type.
        if (!activeEn && !onceNotActive && !dead) {
            onceNotActive = true;
            onceActive = false;

            if (Movement == movementType.MovingBetweenPoints) {
                GetComponent<Animation>().clip = runAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            } else {
                GetComponent<Animation>().clip = idleAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            GetComponent<Animation>().Play();
        }


        // If the player's health reaches zero while this enemy is active, it deactivates and goes
        // back to its idle or run clip, so the attack loop and facing block both stop.
        if (activeEn && LevelManager.playerH<=0 && !dead) {
            activeEn = false;
            onceNotActive = true;
            onceActive = false;

            if (Movement == movementType.MovingBetweenPoints) {
                GetComponent<Animation>().clip = runAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            } else {
                GetComponent<Animation>().clip = idleAnimation;
                GetComponent<Animation>().wrapMode = WrapMode.Loop;
            }
            GetComponent<Animation>().Play();
        }

        // Entered once per activation; onceActive blocks repeats until deactivation clears it.
        if (activeEn && !onceActive && !dead) {
            onceNotActive = false;
            onceActive = true;

            GetComponent<Animation>().clip = attackAnimation;
            GetComponent<Animation>().wrapMode = WrapMode.Loop;
            GetComponent<Animation>().Play();

            // Attack re-queues itself, so this single start keeps attacks going every
            // TimeBetweenAttacks while active.
            StartCoroutine("Attack");
            

        }
        

        // While the player is alive the enemy turns to face it, and dist is refreshed with the
        // distance to target.
        if (activeEn && !dead && LevelManager.playerH > 0) {
            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);

            Vector3 direction = Vector3.zero;
            dist = Vector3.Distance(target.position, transform.position);
            if (dist >= 10) { transform.Translate(direction * Time.deltaTime); }

        }



        // The patrol reverses once within one unit per axis of an endpoint. Resetting startTime
        // restarts the distance count for the new leg.
        if (CheckPoints(transform.position, PointToGo) && !toPoint) {
            toPoint = true;
            startTime = Time.time;
        }

        if (CheckPoints(transform.position, startPoint) && toPoint) {
            toPoint = false;
            startTime = Time.time;
        }
        // Position is computed from elapsed time rather than stepped per frame. Example:
        // startPoint (0,0,0), PointToGo (10,0,0), MovementSpeed 2, 2.5 s elapsed gives 5 covered,
        // fraction 0.5, position (5,0,0). Lerp clamps fraction above 1 to the end point.
        if (!activeEn && !dead && Movement == movementType.MovingBetweenPoints) {
            move = true;
            if (!toPoint) {
                float distCovered = (Time.time - startTime) * MovementSpeed;
                float fraction = Vector3.Distance(startPoint, PointToGo);
                float percentageMove = distCovered / fraction;

                transform.position = Vector3.Lerp(startPoint, PointToGo, percentageMove);

                transform.LookAt(PointToGo);
            } else {
                float distCovered2 = (Time.time - startTime) * MovementSpeed;
                float fraction2 = Vector3.Distance(startPoint, PointToGo);
                float percentageMove2 = distCovered2 / fraction2;

                transform.position = Vector3.Lerp(PointToGo, startPoint, percentageMove2);

                transform.LookAt(startPoint);
            }
        } else {
            // Advancing startTime with the clock while not patrolling keeps elapsed time constant,
            // so the leg resumes from the same fraction when patrolling restarts.
            move = false;
            startTime += Time.deltaTime;
        }


    }

    /// <summary>
    /// Treats two points as equal when every axis differs by at most 1.0. For example, (0,0,0) and
    /// (0.5,0.9,1.0) match, while (0,0,0) and (0,0,1.1) do not.
    /// </summary>
    bool CheckPoints(Vector3 first, Vector3 second) {
        if (Mathf.Abs(first.x - second.x) <= 1.0f) {
            if (Mathf.Abs(first.y - second.y) <= 1.0f) {
                if (Mathf.Abs(first.z - second.z) <= 1.0f) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// Runs every physics step while the player overlaps the trigger, so hits repeat for as long as
    /// an attack flag stays set, limited by takingDamage.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "Player") {
            if (PlayerController.attack && !takingDamage) {
                StartCoroutine(TakeDamage());
            }

            if (PlayerController.attack2 && !takingDamage) {
                StartCoroutine(TakeDamage2());
            }

            if (PlayerController.attack3 && !takingDamage) {
                StartCoroutine(TakeDamage3());
            }
        }

    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            goodAttack = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
            goodAttack = false;
        }
    }

    /// <summary>
    /// Only aggressive enemies respond to these calls; a hit in TakeDamage sets activeEn whatever
    /// Agressive is.
    /// </summary>
    public void Activate() {
        if (Agressive) {
            activeEn = true;
        }
    }

    public void DeActivate() {
        if (Agressive) {
            activeEn = false;
        }
    }

    /// <summary>
    /// Damage is applied to LevelManager.playerH directly and also passed to lvl.Updatehealth, with
    /// blood particles spawned at lvl.target.
    /// </summary>
    IEnumerator Attack() {
        if (activeEn && !dead && goodAttack) {
            LevelManager.playerH -= Damage;
            LevelManager lvl = FindObjectOfType(typeof(LevelManager)) as LevelManager;
            Instantiate(lvl.blodParticles, lvl.target.transform.position, lvl.target.transform.rotation);
            lvl.Updatehealth(Damage);
            
            Play_Screeming();
        }
        

        // After the wait, the loop continues only if the enemy is still active and alive;
        // otherwise the chain ends and the attack block can restart it on the next activation.
        yield return new WaitForSeconds(TimeBetweenAttacks);

        if (activeEn && !dead) {
            StartCoroutine(Attack());
        }
    }

    IEnumerator TakeDamage() {
        // Being hit activates the enemy, so a non-aggressive enemy fights back once struck.
        activeEn = true;
        takingDamage = true;

        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play();

        // Damage comes from PlayerController's static damage1; TakeDamage2 and TakeDamage3 read
        // damage2 and damage3 the same way.
        Health -= PlayerController.damage1;
        
        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }

    IEnumerator TakeDamage2() {
        activeEn = true;
        takingDamage = true;

        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        GetComponent<Animation>().Play();

        Health -= PlayerController.damage2;
       
        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }

    /// <summary>
    /// Unlike the other two, this one does not replay the current animation.
    /// </summary>
    IEnumerator TakeDamage3() {
        activeEn = true;
        takingDamage = true;
        

        Health -= PlayerController.damage3;
       

        yield return new WaitForSeconds(TimeBetweenTakingDamage);

        takingDamage = false;
    }
}
