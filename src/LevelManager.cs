/*
 * Runs a chain of missions with ids "M1" to "M11". Start reads the saved mission id from
 * PlayerPrefs and sets up that mission's animals, prompt images and intro camera. Each frame,
 * Update does three things. It counts animal events, which arrive either through the public animal
 * flags being set to false or through the UpdateTarget methods. It checks the current mission's
 * target counts and, when they are met, saves TotalScore and the next mission id. It also drains a
 * 150-second timer and watches the static playerH. When either the timer or playerH reaches zero,
 * levelDecsion becomes 0, which starts the fail screen and finally freezes time. The field m2var
 * flips at each mission change so that each mission's setup block in Update runs once. Short
 * coroutines switch between Cam1 and Cam2 and show canvases for a fixed time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Guard flags that Update sets once it has acted on levelDecsion, so the fail-screen or win-ad
    /// coroutine starts only once per level.
    /// </summary>
    private bool levelfailed;
    private bool levelwon;
    private PlayerController playercon;
    public bool isBusy;
    public Text Screentext;
    public Text[] targettext;
    /// <summary>
    /// Pending bonus points, shared by all instances; BonusCollected adds them to the score through
    /// UpdateScr and then zeroes them.
    /// </summary>
    public static int  score;
    bool completed;
    /// <summary>
    /// Seconds left in the level. Start sets it to 150, Update counts it down each frame, and
    /// reaching 0 or below fails the level.
    /// </summary>
    private float timeRemaining;
    public int PlayerStartHealth=100;
    public int PlayerMaxHealth=100;
    public float totalTime;
    /// <summary>
    /// Time bar, scaled in Update as timeRemaining / 150; for example, 75 seconds left gives a size
    /// of 0.5.
    /// </summary>
    public Scrollbar fuel;
    /// <summary>
    /// Health bar, scaled as PlayerHealth / 100; for example, a PlayerHealth of 40 gives a size of
    /// 0.4.
    /// </summary>
    public Scrollbar bar;
    /// <summary>
    /// Seconds used so far, recomputed each frame as totalTime minus timeRemaining.
    /// </summary>
    private float timeConsumed;
    public float slowtimeallowed;
    /// <summary>
    /// Mirrors prevScore after every UpdateScr, and is the value written to the "TotalScore"
    /// preference.
    /// </summary>
    public int scorePoints;
    /// <summary>
    /// Running total that starts from the saved "TotalScore" and is the number shown in Screentext.
    /// </summary>
    public int prevScore;
    public int levelScore;
    /// <summary>
    /// Static health value that Update reads for the death check and the low-health warning. In
    /// this class only Start and AddHealth write it; Updatehealth changes PlayerHealth and the bar
    /// but not this value.
    /// </summary>
    public static int playerH;
    public static int playerMH;
    public GameObject OurPlayer;
    public GameObject backgroundeffect;
    public GameObject cfpp;
    /// <summary>
    /// Per-mission counters, reset to 0 at each mission setup. Each mission reads targets, targets1
    /// and targets2 as the counts for its first, second and third animal kinds.
    /// </summary>
    public  int targets;
    public int targets1;
    public  int targets2;
    public  int targets3;
    public GameObject gameplayobj;
    public int totaltargets;
    public GameObject target;
    /// <summary>
    /// Static count initialised to 3; nothing in this class changes it.
    /// </summary>
    public static int lives=3;
    /// <summary>
    /// Mission prompt images; missions use indices 0 to 4. Start walks indices 0 to 9, so each
    /// array needs at least 10 elements.
    /// </summary>
    public GameObject[] Images;
    public GameObject[] StartImages;
    public int PlayerHealth;
    public GameObject blodParticles;
    public GameObject BloodParticle;

    public Camera Cam1;
    public Camera Cam2;

    /// <summary>
    /// One-shot event flags. Start sets them true; when one is false, the current mission's block
    /// in Update adds 1 to its counter and sets the flag back to true, so each false setting counts
    /// once. A flag that the current mission does not read stays false until a mission that reads
    /// it runs.
    /// </summary>
    [HideInInspector]
    public bool bear;
    [HideInInspector]
    public bool deer;
    [HideInInspector]
    public bool rabbit;
    [HideInInspector]
    public bool cow;
    [HideInInspector]
    public bool fox;
    [HideInInspector]
    public bool zebra;
    [HideInInspector]
    public bool crocodile;
    [HideInInspector]
    public bool cheetah;
    [HideInInspector]
    public bool wolf;
    [HideInInspector]
    public bool stag;
    [HideInInspector]
    public bool rhino;
    [HideInInspector]
    public bool goat;
    [HideInInspector]
    public bool tiger;
    [HideInInspector]
    public bool gorilla;
    [HideInInspector]
    public bool childfox;
    [HideInInspector]
    public bool mate;

    /// <summary>
    /// Score tallies that UpdateScr adds to alongside prevScore; Start zeroes them at level load.
    /// </summary>
    int pausescore;
    int congscore;
    int failscore;
    /// <summary>
    /// Loop indexes shared by the activation loops in Start and Update.
    /// </summary>
    int s2,s3,s1,s4;
    public AudioClip soundwin;
    public AudioClip soundfail;

    private bool soundPlayed;
    /// <summary>
    /// Canvas slots by index: 0 is the fail screen, 3 is enabled at start, 4 is shown by startM1, 5
    /// is the low-time warning, 6 is the low-health warning, 7 is used by Mate and startM2, and 8
    /// by Children. Start disables indices 0 to 8, so at least 9 are needed.
    /// </summary>
    public Canvas[] Canvases;

    /// <summary>
    /// Loops use indices 0 to 25, and M4 and M11 also use index 26, so this array needs at least 27
    /// elements.
    /// </summary>
    public GameObject[] WildAnimal;

    /// <summary>
    /// Phase bit that flips at every mission change. Each mission's setup block in Update runs only
    /// when m2var has the value that mission expects and then flips it. For example, M2 sets up
    /// when m2var is false and leaves it true, and M3 sets up when it is true and leaves it false.
    /// M5's win sets it to true so that M6, which also expects true, still runs its setup.
    /// </summary>
    private bool m2var;

    /// <summary>
    /// -1 means undecided, 1 means won and 0 means failed. Update acts on 1 and 0 once each,
    /// through levelwon and levelfailed.
    /// </summary>
    public int levelDecsion = -1;

    /// <summary>
    /// Current mission id, kept in step with the "Missionrs" preference whenever a mission is won.
    /// </summary>
    public string curMissions;

    public GameObject eatbar;
    public GameObject questSystem;

    void Start()
    {
        gameplayobj.SetActive(true);
        levelfailed = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Time.timeScale = 1;
        levelDecsion = -1;
        // An empty or missing "Missionrs" preference starts a new chain at "M1" and saves that
        // value.
        curMissions = PlayerPrefs.GetString("Missionrs");
        if (string.IsNullOrEmpty(curMissions))
        {
            PlayerPrefs.SetString("Missionrs", "M1");
            curMissions = PlayerPrefs.GetString("Missionrs");
        }
       

        questSystem.SetActive(true);
        eatbar.SetActive(false);
        cfpp.SetActive(true);
        // All tracked animal flags start true, meaning no pending events; deer and stag are set
        // here but no mission block reads them.
        bear = true;
        deer = true;
        rabbit = true;
        cow = true;
        zebra = true;
        fox = true;
        crocodile = true;
        cheetah = true;
        wolf = true;
        rhino = true;
        tiger = true;
        gorilla = true;
        stag = true;
        goat = true;
        childfox = true;

        Cam1.enabled = true;
        Cam2.enabled = false;
        // Finds the first active PlayerController in the scene; the reference is stored but not
        // used again in this class.
        playercon = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        fuel.size = timeRemaining;
        bar.size = PlayerHealth;
        SetHealth();
        pausescore = 0;
        congscore = 0;
        failscore = 0;

        // playerH is later overwritten with PlayerStartHealth, so that is the value the death
        // check starts from.
        playerH = PlayerHealth;
        // Copies the Inspector value of targets before the mission branch below resets targets to
        // 0.
        totaltargets = targets;
        // The level always starts with 150 seconds; totalTime keeps that value so timeConsumed can
        // be derived from it.
        timeRemaining = 150f;
        totalTime = timeRemaining;
        // The score carries over from earlier sessions through the "TotalScore" preference.
        prevScore = PlayerPrefs.GetInt("TotalScore");
        scorePoints = prevScore;

        Setscore();
        playerH = PlayerStartHealth;
        playerMH = PlayerMaxHealth;
        // These loops index the arrays directly, so WildAnimal needs 26 or more elements, foxobj
        // 8, Canvases 9 and targettext 24, or Start throws IndexOutOfRangeException.
        for (s1 = 0; s1 < 26; s1++)
        {
            WildAnimal[s1].SetActive(true);
        }
        for (s2 = 0; s2 < 8; s2++)
        {
            foxobj[s2].SetActive(false);
        }
        for (int j = 0; j < 9; j++)
        {
            Canvases[j].enabled = false;
        }
        for (int j = 0; j < 24; j++)
        {
            targettext[j].enabled = true;
        }

        for (int i = 0; i < 10; i++)
        {
            Images[i].SetActive(false);
        }
        for (int i = 0; i < 10; i++)
        {
            StartImages[i].SetActive(false);
        }


        // Canvas 3 is the only canvas enabled when the level opens.
        Canvases[3].enabled = true;

        // Each branch below does the same initial setup that the matching block in Update does on
        // a mission change. Because these are separate ifs on one value, only the branch for the
        // saved mission runs. It starts that mission's intro coroutine, shows its prompt images,
        // zeroes the counters and saves the current score.
        if (curMissions == "M1")
        {
            StartCoroutine(startM1());
            Images[0].SetActive(true);
            StartImages[0].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;

            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M2")
        {
            foxobj[7].SetActive(true);
            StartCoroutine(startM1());
            Images[1].SetActive(true);
            StartImages[1].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M3")
        {
            Images[2].SetActive(true);
            StartImages[2].SetActive(true);
            StartCoroutine(startM1());
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M4 hides the 26 regular animals and shows only WildAnimal[26], plus foxobj 3, 6 and 7.
        if (curMissions == "M4")
        {
            foxobj[7].SetActive(true);

            for (s1 = 0; s1 < 26; s1++)
            {
                WildAnimal[s1].SetActive(false);
            }
            WildAnimal[26].SetActive(true);
            foxobj[3].SetActive(true);
            foxobj[6].SetActive(true);

            StartCoroutine(startM1());
            Images[3].SetActive(true);
            StartImages[3].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        // M5 and M10 also start Children, which shows canvas 8 for 5 seconds.
        if (curMissions == "M5")
        {


            foxobj[4].SetActive(true);

            StartCoroutine(startM1());
            StartCoroutine(Children());

            Images[4].SetActive(true);
            StartImages[4].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M6")
        {
            foxobj[7].SetActive(true);
            foxobj[4].SetActive(true);

            StartCoroutine(startM1());
            Images[0].SetActive(true);
            StartImages[0].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M7")
        {
            foxobj[4].SetActive(true);
            StartCoroutine(startM1());
            Images[1].SetActive(true);
            StartImages[1].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M8")
        {

           foxobj[7].SetActive(true);
           foxobj[4].SetActive(true);

           // M8 also shows canvas 7 for 5 seconds through Mate.
           StartCoroutine(Mate());


            Images[2].SetActive(true);
            StartImages[2].SetActive(true);
            StartCoroutine(startM1());
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M9")
        {
            foxobj[4].SetActive(true);

            StartCoroutine(startM1());
            Images[3].SetActive(true);
            StartImages[3].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        if (curMissions == "M10")
        {

            foxobj[7].SetActive(true);
            foxobj[4].SetActive(true);

            StartCoroutine(startM1());
            StartCoroutine(Children());
            Images[4].SetActive(true);
            StartImages[4].SetActive(true);
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }
        
        
        // M11 uses startM2 instead of startM1, so there is no orbiting-camera intro on canvas 4.
        if (curMissions == "M11")
        {
            foxobj[7].SetActive(true);
            foxobj[4].SetActive(true);
            targettext[10].enabled = true;

            StartCoroutine(startM2());
            targets = 0;
            targets1 = 0;
            targets2 = 0;
            targets3 = 0;
            PlayerPrefs.SetInt("TotalScore", scorePoints);
        }

       
    }


    /// <summary>
    /// The four UpdateTarget methods add count to one counter, and a negative count subtracts. The
    /// mission checks in Update only test whether a counter is at or above its threshold.
    /// </summary>
    public void UpdateTarget(int count)
    {
        targets = targets + count;
    }
    public void UpdateTarget1(int count)
    {
        targets1 = targets1 + count;
    }
    public void UpdateTarget2(int count)
    {
        targets2 = targets2 + count;
    }
    public void UpdateTarget3(int count)
    {
        targets3 = targets3 + count;
    }
    /// <summary>
    /// Lowers PlayerHealth and rescales the bar; for example, 100 minus 25 gives 75 and a bar size
    /// of 0.75. The death check reads playerH, which this method does not update.
    /// </summary>
    public void Updatehealth(int damage)
    {
        PlayerHealth = PlayerHealth - damage;
        bar.size = PlayerHealth / 100f;
    }
    /// <summary>
    /// Adds seconds to the timer. This can push it above 150, which makes fuel.size greater than 1
    /// in Update.
    /// </summary>
    public void UpdateTime(float seconds)
    {
        timeRemaining = timeRemaining + seconds;
    }
    /// <summary>
    /// Raises PlayerHealth and copies it into playerH, so healing also affects the death check and
    /// the low-health warning.
    /// </summary>
    public void AddHealth(int amount)
    {
        PlayerHealth = PlayerHealth + amount;
        playerH = PlayerHealth;
        bar.size = PlayerHealth / 100f;
    }
    /// <summary>
    /// Displays prevScore, the running total, not scorePoints; after any UpdateScr call the two are
    /// equal.
    /// </summary>
    public void Setscore()
    {
        Screentext.text = prevScore.ToString();
        
    }
    public void SetHealth()
    {
        
        bar.size = PlayerHealth / 100f;
    }
    /// <summary>
    /// Records the current level as completed in the MadLevelManager profile and saves the score.
    /// </summary>
    void MarkLevelCompleted()
    {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
        PlayerPrefs.SetInt("TotalScore", scorePoints);
        completed = true;
    }
    /// <summary>
    /// Adds the points to every tally and to the running total. For example, with a saved
    /// TotalScore of 120, calling UpdateScr(30) makes prevScore and scorePoints 150 and the display
    /// 150.
    /// </summary>
    public void UpdateScr(int points)
    {
        pausescore = pausescore + points;
        congscore = congscore + points;
        failscore = failscore + points;
        prevScore = prevScore + points;
        scorePoints = prevScore;
    }
    /// <summary>
    /// Moves the static bonus into the score and zeroes it, so it is counted only once.
    /// </summary>
    void BonusCollected()
    {
        UpdateScr(score);
        score = 0;
    }
  
    /// <summary>
    /// Waits 2 seconds of scaled time, then calls allAds.unityAds(). If Time.timeScale is 0, the
    /// wait does not finish.
    /// </summary>
    IEnumerator ShowWinAd()
    {
        yield return new WaitForSeconds(2f);
       
       
      allAds.unityAds();
        
    }
    public GameObject[] foxobj;
    /// <summary>
    /// Switches to Cam2, which Update orbits around the player. After 3 seconds it enables the fail
    /// canvas and sets Time.timeScale to 0, which also stops every later WaitForSeconds coroutine.
    /// </summary>
    IEnumerator ShowFailScreen()
    {
        Cam1.enabled = false;
        Cam2.enabled = true;
        yield return new WaitForSeconds(3f);
        
 
        Canvases[0].enabled = true;
        Time.timeScale = 0;

    }
    /// <summary>
    /// The AudioSource is stopped first, so isPlaying is false and the win clip always replaces
    /// whatever was playing. Starting waitSeconds by name requires the string to match the method
    /// name exactly.
    /// </summary>
    void Play_WIN()
    {
        GetComponent<AudioSource>().Stop();
        if (GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().clip = soundwin;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().Play();
            StartCoroutine("waitSeconds");
        }
    }
    /// <summary>
    /// Same sequence as Play_WIN, but with the fail clip; this class does not call it.
    /// </summary>
    void Play_FAil()
    {
        GetComponent<AudioSource>().Stop();
        if (GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().clip = soundfail;
            GetComponent<AudioSource>().volume = 1f;
            GetComponent<AudioSource>().Play();
            StartCoroutine("waitSeconds");
        }
    }
    /// <summary>
    /// Holds soundPlayed true for 2 seconds of scaled time after a clip starts.
    /// </summary>
    IEnumerator waitSeconds()
    {
        soundPlayed = true;
        yield return new WaitForSeconds(2f);
        soundPlayed = false;

    }

   

    /// <summary>
    /// Mission intro. It forces Time.timeScale to 1 first, because the WaitForSeconds calls below
    /// use scaled time. After 3 seconds it switches to the orbiting Cam2 and shows canvas 4; after
    /// 3 more seconds it returns to Cam1. Canvas 4 is not hidden here.
    /// </summary>
    IEnumerator startM1()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(3f);
        Cam2.enabled = true;
        Cam1.enabled = false;
        Canvases[4].enabled = true;
        yield return new WaitForSeconds(3f);
        Cam2.enabled = false;
        Cam1.enabled = true;
    }
    /// <summary>
    /// Mate and Children each show one canvas (7 or 8) for 5 seconds of scaled time.
    /// </summary>
    IEnumerator Mate()
    {
        Canvases[7].enabled = true;
        yield return new WaitForSeconds(5f);
        Canvases[7].enabled = false;
    }
    IEnumerator Children()
    {
        Canvases[8].enabled = true;
        yield return new WaitForSeconds(5f);
        Canvases[8].enabled = false;
    }

    /// <summary>
    /// M11 intro. It shows canvas 7 for 3 seconds, returns to Cam1 and then sets Time.timeScale to
    /// 1, so it only completes if time was already running.
    /// </summary>
    IEnumerator startM2()
    {
        Canvases[7].enabled = true;
        yield return new WaitForSeconds(3f);
        Cam2.enabled = false;
        Cam1.enabled = true;
        Canvases[7].enabled = false;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Per-frame loop. The order is: camera orbit, pending events, acting on levelDecsion, health
    /// and time checks, then the current mission's block. Because levelDecsion is read before the
    /// health and time checks set it, a failure detected this frame starts the fail screen on the
    /// next frame.
    /// </summary>
    void Update()
    {

        // While Cam2 is active it faces the player and circles it around the world up axis at 5
        // degrees per second.
        if (Cam2.enabled)
        {
            Cam2.transform.LookAt(OurPlayer.transform.position);
            Cam2.transform.RotateAround(OurPlayer.transform.position, Vector3.up, Time.deltaTime * 5f);
        }

        if (mate == true)
        {
            StartCoroutine(Mate());
            mate = false;
        }
        // Each outcome coroutine is started once, because the guard flag is set right after.
        if (levelDecsion == 1 && !levelwon)
        {
            StartCoroutine(ShowWinAd());
            levelwon = true;
        }
        if (levelDecsion == 0 && !levelfailed)
        {

            StartCoroutine(ShowFailScreen());
           
            levelfailed = true;
        }

        SetHealth();
        bar.size = PlayerHealth / 100f;
        Setscore();
        // Sends "Die" to the object tagged Player on every frame that playerH is 0 or below, and
        // marks the level failed.
        if (playerH <= 0)
        {
            GameObject.FindGameObjectWithTag("Player").SendMessage("Die");
            levelDecsion = 0;
        }

        // The warning shows when playerH is from 16 to 20 and hides above 20. At 15 or below
        // neither branch runs, so the canvas keeps its last state; for example, a drop from 18 to
        // 10 leaves it visible.
        if (playerH <= 20 && playerH >15)
        {
            Canvases[6].enabled = true;
        }
        else if (playerH >20)
        {
            Canvases[6].enabled = false;
        }

        // The countdown stops once the timer reaches 0, so it can end slightly negative; for
        // example, 0.01 minus a 0.016-second frame leaves -0.006.
        if (timeRemaining > 0)
        {

            timeRemaining -= Time.deltaTime;
            fuel.size = timeRemaining / 150f;
        }
        timeConsumed = totalTime - timeRemaining;



        // The low-time warning works the same way: it shows when more than 10 and at most 15
        // seconds remain, hides above 15, and keeps its last state at 10 or below.
        if (timeRemaining <= 15 && timeRemaining > 10)
        {
            Canvases[5].enabled = true;
        }
        else if (timeRemaining > 15)
        {
            Canvases[5].enabled = false;
        }

        
        if (timeRemaining <= 0)
        {


            levelDecsion = 0;
        }

        // Each mission block below follows the same pattern. It shows its images and counters,
        // runs its one-time setup when m2var matches, turns false animal flags into counter
        // increments, and on success saves TotalScore and the next mission id. Because the blocks
        // are sequential ifs on curMissions, winning one mission lets the next mission's block run
        // its setup in the same frame.
        if (curMissions == "M1")
        {
            StartImages[0].SetActive(true);
            targettext[0].text = targets.ToString();
            targettext[1].text = targets1.ToString();
            
            // M1 sets up only when m2var is true, which happens when the chain returns here; on a
            // fresh start m2var is false and Start has already done this setup.
            if (m2var == true)
            {
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                m2var = false;

            }
            if (rabbit == false)
            {
                UpdateTarget(1);
                rabbit = true;
            }
            if (zebra == false)
            {
                UpdateTarget1(1);
                zebra = true;
            }
          // M1 needs one rabbit event and one zebra event; with targets at 1 and targets1 at 1 it
          // moves to M2.
          if (curMissions == "M1" && targets >= 1 && targets1 >= 1)
          {
                Play_WIN();


                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M2");
                curMissions = PlayerPrefs.GetString("Missionrs");
          }
        }
        if (curMissions == "M2")
        {
            Images[1].SetActive(true);
            Images[0].SetActive(false);
            StartImages[0].SetActive(false);
            StartImages[1].SetActive(true);

            targettext[2].text = targets.ToString();
            targettext[3].text = targets1.ToString();
            

            // M2 expects m2var to be false; its setup turns on foxobj[7], replays the intro and
            // zeroes the counters left from M1.
            if (m2var == false)
            {
                foxobj[7].SetActive(true);

                StartCoroutine(startM1());
                
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                m2var = true;

            }
            if (bear == false)
            {
                UpdateTarget(1);
                bear = true;
            }
            if (goat == false)
            {
                UpdateTarget1(1);
                goat = true;
            }



            // M2 needs one bear event and one goat event.
            if (curMissions == "M2" && targets >= 1 && targets1 >= 1)
            {


                PlayerPrefs.SetInt("TotalScore", scorePoints);
                Play_WIN();
                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetString("Missionrs", "M3");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
               
            }

           
        }
        if (curMissions == "M3")
        {
            Images[2].SetActive(true);
            Images[1].SetActive(false);
            StartImages[2].SetActive(true);
            StartImages[1].SetActive(false);

            
          
            targettext[4].text = targets.ToString();
            targettext[5].text = targets1.ToString();
            targettext[6].text = targets2.ToString();
          
          
            // M3's setup runs when m2var is true, which M2's setup left behind.
            if (m2var == true)
            {
                StartCoroutine(startM1());
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = false;

            }
            if (cheetah == false)
            {
                UpdateTarget(1);
                cheetah = true;
            }
            if (gorilla == false)
            {
                UpdateTarget1(1);
                gorilla = true;
            }
            if (cow == false)
            {
                UpdateTarget2(1);
                cow = true;
            }
            // M3 needs one cheetah, one gorilla and one cow event. It also sets goat to true,
            // which drops any goat event still pending.
            if (curMissions == "M3" && targets >= 1 && targets1 >= 1 && targets2 >= 1)
            {

                Play_WIN();


                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M4");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
                goat = true;
            }


           
        }
        if (curMissions == "M4")
        {

            targettext[7].text = targets.ToString();

            Images[3].SetActive(true);
            Images[2].SetActive(false);
            StartImages[3].SetActive(true);
            StartImages[2].SetActive(false);
        
            // M4 hides the 26 regular animals and shows only WildAnimal[26] and the fox objects,
            // so only fox events can arrive.
            if (m2var == false)
            {
                foxobj[7].SetActive(true);

                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                WildAnimal[26].SetActive(true);
                foxobj[3].SetActive(true);
                foxobj[6].SetActive(true);

               StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = true;
            }
            if (fox == false)
            {
                UpdateTarget(1);
                fox = true;
            }

            // One fox event is enough to finish M4.
            if (curMissions == "M4" && targets >= 1)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M5");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }

            
        }
        if (curMissions == "M5")
        {
            targettext[8].text = targets.ToString();
            targettext[9].text = targets1.ToString();
            targettext[10].text = targets2.ToString();

            Images[4].SetActive(true);
            Images[3].SetActive(false);
            StartImages[4].SetActive(true);
            StartImages[3].SetActive(false);

            // M5's setup restores the regular animals that M4 hid.
            if (m2var == true)
            {
                foxobj[4].SetActive(true);
                StartCoroutine(startM1());
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
               StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = false;
            }
            if (rhino == false)
            {
                UpdateTarget(1);
                rhino = true;
            }
            if (wolf == false)
            {
                UpdateTarget1(1);
                wolf = true;
            }
            if (tiger == false)
            {
                UpdateTarget2(1);
                tiger = true;
            }

            // M5 needs one rhino, one wolf and one tiger event. It sets m2var to true after
            // winning, so M6's setup, which also checks for true, runs next.
            if (curMissions == "M5" && targets >= 1 && targets1 >= 1 && targets2 >= 1)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());

                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M6");
                curMissions = PlayerPrefs.GetString("Missionrs");
                m2var = true;
                
            }

            
        }

        if (curMissions == "M6")
        {
            StartImages[0].SetActive(true);
            targettext[11].text = targets.ToString();
            targettext[12].text = targets1.ToString();
            targettext[13].text = targets2.ToString();

            if (m2var == true)
            {
                foxobj[7].SetActive(true);
                foxobj[4].SetActive(true);
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                m2var = false;

            }
            if (bear == false)
            {
                UpdateTarget(1);
                bear = true;
            }
            if (cheetah == false)
            {
                UpdateTarget1(1);
                cheetah = true;
            }
            if (cow == false)
            {
                UpdateTarget2(1);
                cow = true;
            }

            // From M6 on, each counted kind needs 2 events; for example, bear 2, cheetah 2 and cow
            // 1 does not yet win.
            if (curMissions == "M6" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M7");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }


            
        }

        if (curMissions == "M7")
        {
            Images[1].SetActive(true);
            Images[0].SetActive(false);
            StartImages[0].SetActive(false);
            StartImages[1].SetActive(true);

            targettext[14].text = targets.ToString();
           

            // M7 hides all regular animals; its progress comes only from childfox events, which
            // OnTriggerEnter raises.
            if (m2var == false)
            {

                foxobj[4].SetActive(true);
                foxobj[0].SetActive(true);
                foxobj[1].SetActive(true);

                StartCoroutine(startM1());

                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(false);
                }
                m2var = true;
            }
            // The first childfox event shows foxobj[2] and the second shows foxobj[5]. Because the
            // first branch sets childfox back to true, the second branch cannot also fire on the
            // same frame, so each event counts once.
            if (childfox == false && targets==0)
            {
                UpdateTarget(1);
                foxobj[2].SetActive(true);
               
                childfox = true;
            }
            if (childfox == false && targets == 1)
            {
                UpdateTarget(1);
                foxobj[5].SetActive(true);
                
                childfox = true;
            }

            // Two childfox events finish M7.
            if (curMissions == "M7" && targets >= 2)
            {


                PlayerPrefs.SetInt("TotalScore", scorePoints);
                Play_WIN();
                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetString("Missionrs", "M8");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }

         
        }
        if (curMissions == "M8")
        {
            Images[2].SetActive(true);
            Images[1].SetActive(false);
            StartImages[2].SetActive(true);
            StartImages[1].SetActive(false);

            targettext[15].text = targets.ToString();
            targettext[16].text = targets1.ToString();
            targettext[17].text = targets2.ToString();
            

            // M8 keeps the fox objects that M7 revealed, foxobj[2] and foxobj[5], active.
            if (m2var == true)
            {
                foxobj[7].SetActive(true);
                foxobj[4].SetActive(true);
                foxobj[5].SetActive(true);
                foxobj[2].SetActive(true);

                StartCoroutine(startM1());
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = false;
            }
            if (goat == false)
            {
                UpdateTarget(1);
                goat = true;
            }
            if (gorilla == false)
            {
                UpdateTarget1(1);
                gorilla = true;
            }
            if (rabbit == false)
            {
                UpdateTarget2(1);
                rabbit = true;
            }



            // M8 needs two goat, two gorilla and two rabbit events.
            if (curMissions == "M8" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M9");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }


            
        }

        if (curMissions == "M9")
        {
            targettext[18].text = targets.ToString();
            targettext[19].text = targets1.ToString();
            targettext[20].text = targets2.ToString();

            Images[3].SetActive(true);
            Images[2].SetActive(false);
            StartImages[3].SetActive(true);
            StartImages[2].SetActive(false);

            if (m2var == false)
            {

               foxobj[4].SetActive(true);
               foxobj[5].SetActive(true);
               foxobj[2].SetActive(true);
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
               StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = true;
            }
            if (fox == false)
            {
                UpdateTarget(1);
                fox = true;
            }
            if (zebra == false)
            {
                UpdateTarget1(1);
                zebra = true;
            }
            if (rabbit == false)
            {
                UpdateTarget2(1);
                rabbit = true;
            }

            // M9 needs two fox, two zebra and two rabbit events.
            if (curMissions == "M9" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());
                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M10");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }


            
        }

        if (curMissions == "M10")
        {

            targettext[21].text = targets.ToString();
            targettext[22].text = targets1.ToString();
            targettext[23].text = targets2.ToString();

            Images[4].SetActive(true);
            Images[3].SetActive(false);
            StartImages[4].SetActive(true);
            StartImages[3].SetActive(false);

            if (m2var == true)
            {
                foxobj[7].SetActive(true);
                foxobj[4].SetActive(true);
                foxobj[5].SetActive(true);
                foxobj[2].SetActive(true);
                StartCoroutine(Children());
                for (s1 = 0; s1 < 26; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                StartCoroutine(startM1());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                targets3 = 0;
                questSystem.SetActive(true);
                eatbar.SetActive(false);
                cfpp.SetActive(true);
                m2var = false;
            }
            
            if (rhino == false)
            {
                UpdateTarget(1);
                rhino = true;
            }
            if (tiger == false)
            {
                UpdateTarget1(1);
                tiger = true;
            }
            if (wolf == false)
            {
                UpdateTarget2(1);
                wolf = true;
            }

            // M10 needs two rhino, two tiger and two wolf events, then moves to M11.
            if (curMissions == "M10" && targets >= 2 && targets1 >= 2 && targets2 >= 2)
            {

                Play_WIN();

                StartCoroutine(ShowWinAd());

                PlayerPrefs.SetInt("TotalScore", scorePoints);
                PlayerPrefs.SetString("Missionrs", "M11");
                curMissions = PlayerPrefs.GetString("Missionrs");
                
            }


            

        }
       
        // M11 has no success check, so the chain does not advance past it. Its setup enables all
        // 27 wild animals, including WildAnimal[26].
        if (curMissions == "M11")
        {
            Images[4].SetActive(false);
            StartImages[4].SetActive(false);
            targettext[10].enabled = true;
            if (m2var == false)
            {
                foxobj[7].SetActive(true);
                foxobj[4].SetActive(true);
                foxobj[5].SetActive(true);
                foxobj[2].SetActive(true);
                for (s1 = 0; s1 < 27; s1++)
                {
                    WildAnimal[s1].SetActive(true);
                }
                StartCoroutine(startM2());
                targets = 0;
                targets1 = 0;
                targets2 = 0;
                eatbar.SetActive(false);
                questSystem.SetActive(true);
                cfpp.SetActive(true);
                m2var = true;
            }


                

        }


        

    }
    /// <summary>
    /// Touching an object on physics layer 21 hides that object, shows canvas 8 for 5 seconds and
    /// raises one childfox event. Only M7's block counts that event.
    /// </summary>
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == 21)
        {

            collision.gameObject.SetActive(false);


            StartCoroutine(Children());

            childfox = false;
        }
    }
}
