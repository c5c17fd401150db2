/*
 * Runs one level's flow. At Start it activates the drone chosen by Menu's static flags, sets the
 * time limit and checkpoint count from the scene name, and hides every checkpoint. Each frame
 * Update refreshes the HUD and shows only the checkpoint at index checkpointcounter, pointing the
 * arrow at it. It also counts the timer down and ends the level on timeout or on
 * Collisions.gameover. It completes the level once Collisions has advanced checkpointcounter to
 * NoOfCheckpoints. Both endings and the pause and quit menus freeze play by setting Time.timeScale
 * to 0, which also stops every deltaTime-based timer. The public methods are UI button handlers,
 * and some only set static input flags.
 */
using UnityEngine;

public class General : MonoBehaviour {

    public UIPanel gameoverpanel;
    public UIPanel levelcompletedpanel;
    public UIPanel controlspanel;
    public UIPanel quitgamepanel;
    public UISprite levelcompletedsprite;
    public UISprite gameoversprite;
    public UISprite quitgamesprite;
    public UISprite menusprite;
    public UISprite pausesprite;
    public UISprite reloadsprite;

    public GameObject drone1;
    public GameObject drone2;
    public GameObject drone3;
    public GameObject drone4;
    /// <summary>
    /// Drone whose height the altitude label reads; chosen in Start from Menu's flags.
    /// </summary>
    private GameObject selecteddrone;

    public GameObject maxheightlabel;
    public UILabel youwon;



    public static bool dronerotateleft;
    public static bool droneforward;
    public static bool dronebackward;
    public static bool dronerotateright;
    public static bool dronemoveleft;
    public static bool dronemoveright;
    public static bool dronedown;
    public static bool droneup;

    /// <summary>
    /// One second of scaled time between collecting the last checkpoint, when the win label
    /// appears, and showing the level-complete panel.
    /// </summary>
    private float levelcompletetimer = 1f;
    public UILabel altitudelabel;
    private float timer;
    public UILabel timerlabel;
    public UILabel pointslabel;
    public UILabel remainingcheckpointslabel;
    /// <summary>
    /// Checkpoints needed to finish, set per level in Start and compared with checkpointcounter,
    /// which counts up from 0.
    /// </summary>
    private int NoOfCheckpoints;

    /// <summary>
    /// Visited in array order: Update activates the element at index checkpointcounter, so the
    /// order here is the route order.
    /// </summary>
    public GameObject[] checkpoints;

    
    private bool gameover;
    private bool levelcompleted;

    private bool pausegame;
    private float timertotal;
    /// <summary>
    /// Shared by the game-over and level-complete ad calls, so at most one of those ads shows per
    /// Start.
    /// </summary>
    private bool once;


    public GameObject arrow;

    /// <summary>
    /// Static so Collisions can increment it on each checkpoint trigger; reset in Start because
    /// static fields keep their value across scene loads.
    /// </summary>
    public static int checkpointcounter;

    public GameObject sound;

    /// <summary>
    /// Static, so the value set by levelselectionbutton outlives the scene change; cleared at each
    /// level's Start.
    /// </summary>
    public static bool levelselectionpanel;

    /// <summary>
    /// Lets the Back-key ad show once per opening of the quit panel; quitmenunobutton clears it.
    /// </summary>
    private bool quitgamead;

	// Use this for initialization
	void Start () {

        once = true;
	
        // Each block activates one drone and hides the other three; if several Menu flags are
        // true, the last matching block wins because it runs after the others.
        if (Menu.drone1b)
        {
            selecteddrone = drone1;
            drone1.SetActive(true);
            drone4.SetActive(false);
            drone2.SetActive(false);
            drone3.SetActive(false);
        }

        if (Menu.drone2b)
        {
            
            selecteddrone = drone2;
            drone2.SetActive(true);
            drone4.SetActive(false);
            drone1.SetActive(false);
            drone3.SetActive(false);
        }

        if (Menu.drone3b)
        {
            selecteddrone = drone3;
            drone3.SetActive(true);
            drone4.SetActive(false);
            drone2.SetActive(false);
            drone1.SetActive(false);
        }

        if (Menu.drone4b)
        {
            selecteddrone = drone4;
            drone4.SetActive(true);
            drone1.SetActive(false);
            drone2.SetActive(false);
            drone3.SetActive(false);
        }





        // Time limit in seconds and checkpoint count for each scene name; for example, Level 3
        // gives 110 s for 6 checkpoints.
        if (Application.loadedLevelName == "Level 1")
        {
            timer = 60;
            NoOfCheckpoints = 2;
        }
        if (Application.loadedLevelName == "Level 2")
        {
            timer = 50;
            NoOfCheckpoints = 4;
        }
        if (Application.loadedLevelName == "Level 3")
        {
            timer = 110;
            NoOfCheckpoints = 6;
        }
        if (Application.loadedLevelName == "Level 4")
        {
            timer = 50;
            NoOfCheckpoints = 8;
        }
        if (Application.loadedLevelName == "Level 5")
        {
            timer = 85;
            NoOfCheckpoints = 10;
        }
        if (Application.loadedLevelName == "Level 6")
        {
            timer = 100;
            NoOfCheckpoints = 12;
        }
        if (Application.loadedLevelName == "Level 7")
        {
            timer = 70;
            NoOfCheckpoints = 10;
        }
        if (Application.loadedLevelName == "Level 8")
        {
            timer = 85;
            NoOfCheckpoints = 12;
        }
        if (Application.loadedLevelName == "Level 9")
        {
            timer = 100;
            NoOfCheckpoints = 14;
        }
        if (Application.loadedLevelName == "Level 10")
        {
            timer = 70;
            NoOfCheckpoints = 12;
        }
        if (Application.loadedLevelName == "Level 11")
        {
            timer = 110;
            NoOfCheckpoints = 14;
        }
        if (Application.loadedLevelName == "Level 12")
        {
            timer = 135;
            NoOfCheckpoints = 16;
        }


        // Restores normal speed, because the ending, pause and quit paths set timeScale to 0 and
        // that value persists across scene loads.
        Time.timeScale = 1;
        checkpointcounter = 0;
        youwon.alpha = 0;
        pausegame = false;
        menusprite.enabled = false;
        reloadsprite.enabled = false;
        maxheightlabel.SetActive(false);

        timertotal = timer;
        checkpointcounter = 0;

        levelselectionpanel = false;

        // All checkpoints start hidden; Update then reveals them one at a time, and Collisions
        // destroys each one as it is reached.
        for (int i = checkpoints.Length-1; i >=0 ; i--)
        {
            checkpoints[i].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // The timer shows rounded whole seconds, e.g. 59.6 displays as 60; altitude is drone
        // height minus 20, so y = 45 shows 25.
        timerlabel.text = timer.ToString("0");
        pointslabel.text = PlayerPrefs.GetInt("Points").ToString();
        altitudelabel.text = (selecteddrone.transform.position.y - 20).ToString("0");
        // Remaining count, e.g. 6 needed with 2 collected shows 4.
        remainingcheckpointslabel.text = (NoOfCheckpoints-checkpointcounter).ToString();

        
        // Skipped once all are collected, since checkpointcounter then points past the last route
        // checkpoint.
        if (checkpointcounter != NoOfCheckpoints)
        {
        checkpoints[checkpointcounter].SetActive(true);
        arrow.transform.LookAt(checkpoints[checkpointcounter].transform.position);
        }

        // Back or Escape opens the quit panel and freezes time, but only while neither ending
        // panel is up.
        if (Input.GetKeyDown(KeyCode.Escape) && !gameover && !levelcompleted)
        {

            //for advertisment
            if (quitgamead == false)
            {
                AdBuddizBinding.ShowAd();
                quitgamead = true;
            }
            
            
            controlspanel.GetComponent<TweenAlpha>().PlayReverse();
            quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
            quitgamesprite.GetComponent<TweenRotation>().PlayForward();
            Time.timeScale = 0;
        }


     



        // Counts down in scaled time, so it stops while timeScale is 0; once it reaches zero or
        // below, the guard stops further subtraction.
        if(timer>=0)
        {
            timer = timer - Time.deltaTime;
        }


        if (timer <= 0)
        {
            gameover = true;
        }

        if (Collisions.gameover)
        {
            gameover = true;
        }

      

        // Reruns every frame while the state holds: the once flag keeps the ad from repeating, and
        // the tweens are played forward again each frame.
        if (gameover && !levelcompleted)
        {

            {
                if (once && HZInterstitialAd.isAvailable("default"))
                {
                    HZInterstitialAd.show("default");
                    once = false;
                }
            }
            
            Time.timeScale = 0;
            controlspanel.GetComponent<TweenAlpha>().PlayReverse();
            gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
            gameoversprite.GetComponent<TweenRotation>().PlayForward();
        }
       

        // Unlocks the next level by writing its PlayerPrefs key as 1, e.g. finishing Level 4 sets
        // level5unlock; Level 12 has no next key.
        if (levelcompleted)
        {
            {
                if (once && HZVideoAd.isAvailable("default"))
                {
                    HZVideoAd.show("default");
                    once = false;
                }
            }
            
            Time.timeScale = 0;

            controlspanel.GetComponent<TweenAlpha>().PlayReverse();
            levelcompletedpanel.GetComponent<TweenAlpha>().PlayForward();
            levelcompletedsprite.GetComponent<TweenRotation>().PlayForward();

            if (Application.loadedLevelName == "Level 1")
            {
                PlayerPrefs.SetInt("level2unlock", 1);
            }
            if (Application.loadedLevelName == "Level 2")
            {
                PlayerPrefs.SetInt("level3unlock", 1);
            }
            if (Application.loadedLevelName == "Level 3")
            {
                PlayerPrefs.SetInt("level4unlock", 1);
            }
            if (Application.loadedLevelName == "Level 4")
            {
                PlayerPrefs.SetInt("level5unlock", 1);
            }
            if (Application.loadedLevelName == "Level 5")
            {
                PlayerPrefs.SetInt("level6unlock", 1);
            }
            if (Application.loadedLevelName == "Level 6")
            {
                PlayerPrefs.SetInt("level7unlock", 1);
            }
            if (Application.loadedLevelName == "Level 7")
            {
                PlayerPrefs.SetInt("level8unlock", 1);
            }
            if (Application.loadedLevelName == "Level 8")
            {
                PlayerPrefs.SetInt("level9unlock", 1);
            }
            if (Application.loadedLevelName == "Level 9")
            {
                PlayerPrefs.SetInt("level10unlock", 1);
            }
            if (Application.loadedLevelName == "Level 10")
            {
                PlayerPrefs.SetInt("level11unlock", 1);
            }
            if (Application.loadedLevelName == "Level 11")
            {
                PlayerPrefs.SetInt("level12unlock", 1);
            }

        
        }

        // The win label appears at once; after one scaled second levelcompletetimer runs out and
        // sets levelcompleted, which the block above acts on from the next frame.
        if (checkpointcounter == NoOfCheckpoints)
        {
            youwon.alpha = 1;
            if (levelcompletetimer>=0)
        {
            levelcompletetimer = levelcompletetimer - Time.deltaTime;
        }


        if (levelcompletetimer <= 0)
        {
            levelcompleted = true;
        }

        }

        // Mirrors DroneControl.maxheightreached, showing the label only while a climb is blocked.
        if (DroneControl.maxheightreached)
        {
            maxheightlabel.SetActive(true);
        }
        else
        {
            maxheightlabel.SetActive(false);
        }
	}

    /// <summary>
    /// Loads build index 0; the static flag is set afterwards and keeps its value in the loaded
    /// scene.
    /// </summary>
    public void levelselectionbutton()
    {
        Application.LoadLevel(0);
        levelselectionpanel = true;
    }

    /// <summary>
    /// Toggles pause. Pausing shows a video ad when one is available, freezes time, pauses the
    /// music, switches the button sprite to play and slides in the menu and reload buttons.
    /// Resuming reverses each step.
    /// </summary>
    public void PauseButtonPressed()
    {
        pausegame = !pausegame;

        if (pausegame)
        {
            {
                if(HZVideoAd.isAvailable("default"))
                {
                      HZVideoAd.show("default");
                }
                
            }
           
            Time.timeScale = 0;
            sound.GetComponent<AudioSource>().Pause();
            pausesprite.spriteName = "B_Play";
            menusprite.enabled = true;
            reloadsprite.enabled = true;
            menusprite.GetComponent<TweenPosition>().PlayForward();
            menusprite.GetComponent<TweenAlpha>().PlayForward();
            reloadsprite.GetComponent<TweenPosition>().PlayForward();
            reloadsprite.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            sound.GetComponent<AudioSource>().Play();
            Time.timeScale = 1;
            pausesprite.spriteName = "B_Pause";
            menusprite.GetComponent<TweenPosition>().PlayReverse();
            menusprite.GetComponent<TweenAlpha>().PlayReverse();
            reloadsprite.GetComponent<TweenPosition>().PlayReverse();
            reloadsprite.GetComponent<TweenAlpha>().PlayReverse();
        }
     
    }

    public void mainmenubutton()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Reloads the current scene by build index, so Start resets the timer, counter and timeScale.
    /// </summary>
    public void restartbutton()
    {
        Application.LoadLevel(Application.loadedLevel);
}

    public void quitmenuyesbutton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes the quit panel and brings the controls back; clearing quitgamead lets the next Back
    /// press show the ad again.
    /// </summary>
    public void quitmenunobutton()
    {
        quitgamead = false;
        quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
        quitgamesprite.GetComponent<TweenRotation>().PlayReverse();
        controlspanel.GetComponent<TweenAlpha>().PlayForward();
        // A game paused before Back stays paused until the pause button resumes it.
        Time.timeScale = pausegame ? 0 : 1;
    }

    public void moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void TaxiGameAD()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.samplegame");
    }

    public void forwardmovepress()
    {
    }

    public void forwardmoverelease()
    {
    }

    public void backwardmovepress()
    {
    }

    public void backwardmoverelease()
    {
    }

    public void leftmovepress()
    {
    }

    public void leftmoverelease()
    {
    }

    public void rightmovepress()
    {
    }

    public void rightmoverelease()
    {
    }

    /// <summary>
    /// Press and release pairs keep a static flag true while the button is held; the move handlers
    /// above set nothing.
    /// </summary>
    public void upmovepress()
    {
        droneup = true;
    }

    public void upmoverelease()
    {
        droneup = false;
    }

    public void downmovepress()
    {
        dronedown = true;
    }

    public void downmoverelease()
    {
        dronedown = false;
    }

    public void rightrotatepress()
    {
        dronerotateright = true;
    }

    public void rightrotaterelease()
    {
        dronerotateright = false;
    }

    public void leftrotatepress()
    {
        dronerotateleft = true;
    }

    public void leftrotaterelease()
    {
        dronerotateleft = false;
    }


}
