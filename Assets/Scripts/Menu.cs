using UnityEngine;

/* 
 * This script displays drone cost  values on menu
 * if drone is not unlocked buy this values of drone price 
 * if drone is unlocked and make select drone button as select drone so that you can select that drone
 */


public class Menu : MonoBehaviour
{
	public GameObject innercircle;
	public GameObject outercircle;
	public GameObject drone1;
	public GameObject drone2;
	public GameObject drone3;
	public GameObject drone4;


	public UISprite level2lock;
	public UISprite level3lock;
	public UISprite level4lock;
	public UISprite level5lock;
	public UISprite level6lock;
	public UISprite level7lock;
	public UISprite level8lock;
	public UISprite level9lock;
	public UISprite level10lock;
	public UISprite level11lock;
	public UISprite level12lock;

	public UISprite nextdronesprite;
	public UISprite previousdronesprite;
	public UISprite dronecostsprite;
	public UISprite controlsprite;
	public UISprite heightsprite;
	public UISprite speedsprite;

	public UILabel selectbuttonlabel;
	public UILabel pointslabel;
	public UILabel earnmorelabel;
	public UILabel costlabel;

	public UIPanel selectlevelpanel;
	public UIPanel mainmenupanel;
	public UIPanel quitpanel;
	public UIPanel selectdronepanel;

	public static bool drone1b;// when true drone1 is selected
	public static bool drone2b;// when true drone2 is selected
	public static bool drone3b;// when true drone3 is selected
	public static bool drone4b;// when true drone4 is selected
	
	int drone2cost = 500;//price of drone2 in points
	int drone3cost = 2000;//price of drone3 in points
	int drone4cost = 4000;//price of drone4 in points
	int dronecounter;



	bool nextdronestart;
	bool nextbutton;
	bool previousbutton;
	bool previousdronestart;
	float timer;
	void Start ()
	{
		dronecounter = 0;
		
		nextbutton = true;
		previousbutton = true;

		earnmorelabel.alpha = 0;//not show
		mainmenupanel.GetComponent <TweenAlpha> ().PlayForward ();

		// The timer below runs on Time.deltaTime, which stays 0 while timeScale is 0, so the scale
		// is set back to 1 on entering the menu.
		Time.timeScale = 1f;
		// When General.levelselectionpanel is true, the menu opens on the level panel instead of
		// the main menu.
		if (General.levelselectionpanel) {
			// make another panel true if you move from level panel
			mainmenupanel.GetComponent <TweenAlpha> ().PlayReverse ();
			selectlevelpanel.GetComponent <TweenAlpha> ().PlayForward ();
		}
		
		}

	/// <summary>
	/// Rebuilds the menu from PlayerPrefs every frame, so points, lock icons and drone labels
	/// follow a purchase without any other call.
	/// </summary>
	void Update ()
	{
		Debug.Log (dronecounter);

		innercircle.transform.Rotate(0, -1, 0);//inner circle rotation
		outercircle.transform.Rotate(0, 1, 0);//outer circle rotation


		pointslabel.text = PlayerPrefs.GetInt ("Points").ToString ();


		// The countdown only runs while the timer is not negative, so it stops just below zero
		// until a failed purchase sets it to 1 again.
		if (timer >= 0) {
			timer -= Time.deltaTime;//start timer
		}
		if (timer <= 0) {
		    //when timer ends
			earnmorelabel.alpha = 0;
		
		}
		// A missing unlock key reads as 0, so a level stays locked until its key is 1. Lock icons
		// are only hidden here, never shown again.
		if(PlayerPrefs.GetInt ("level2unlock")==1)
		{
			//if player complete level 1
			level2lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level3unlock")==1)
		{
			//if player complete level 2
			level3lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level4unlock")==1)
		{
			//if player complete level 3
			level4lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level5unlock")==1)
		{
			//if player complete level 4
			level5lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level6unlock")==1)
		{
			//if player complete level 5
			level6lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level7unlock")==1)
		{
			//if player complete level 6
			level7lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level8unlock")==1)
		{
			//if player complete level 7
			level8lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level9unlock")==1)
		{
			//if player complete level 8
			level9lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level10unlock")==1)
		{
			//if player complete level 9
			level10lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level11unlock")==1)
		{
			//if player complete level 10
			level11lock.alpha = 0;
		}
		if(PlayerPrefs.GetInt ("level12unlock")==1)
		{
			//if player complete level 11
			level12lock.alpha = 0;
		}
		// dronecounter stays in 0..3 through nextdrone and Previousdrone; each value shows one
		// drone, its stat bars and its cost. The first drone costs nothing, so it has no unlock
		// check and no previous arrow.
		if (dronecounter == 0) {
		
			costlabel.text = 0.ToString();
			selectbuttonlabel.text = "SELECT";
			previousdronesprite.enabled = false;
		    previousdronesprite.alpha = 0;
			nextdronesprite.enabled = true;
			nextdronesprite.alpha = 1;
			drone1.SetActive (true);
			drone2.SetActive (false);
			drone3.SetActive (false);
			drone4.SetActive (false);
			// Stat bars fill from 0 to 1; the four drones rise from 0.25/0.3/0.4 to 0.9/1/1.
			heightsprite.fillAmount = 0.25f;
 			controlsprite.fillAmount = 0.3f;
			speedsprite.fillAmount = 0.4f;

	
}
		if (dronecounter == 1) {
		    
			drone1.SetActive (false);
			drone2.SetActive (true);
			drone3.SetActive (false);
			drone4.SetActive (false);
			heightsprite.fillAmount = 0.45f;
			controlsprite.fillAmount = 0.6f;
			speedsprite.fillAmount = 0.6f;
			if(PlayerPrefs.GetInt("Drone2Unlock")==0)
			{
				//if drone is not unlocked
				selectbuttonlabel.text = "UNLOCK";// make unlock as select button
			}
			if(PlayerPrefs.GetInt("Drone2Unlock")==1)
			{
				//if drone is unlocked
				selectbuttonlabel.text = "SELECT";//make select as select button

			}
			previousdronesprite.enabled = true;
			previousdronesprite.alpha = 1;
			nextdronesprite.enabled = true;
			nextdronesprite.alpha = 1;

			if(PlayerPrefs.GetInt("Drone2Unlock")==1)
			{
				//if drone is unlocked
				costlabel.text = "UNLOCKED";//show unlocked
			}
			else
			{
				costlabel.text = drone2cost.ToString();//show price of drone
			}

		}
		if (dronecounter == 2) {
			drone1.SetActive (false);
			drone2.SetActive (false);
			drone3.SetActive (true);
			drone4.SetActive (false);
			heightsprite.fillAmount = 0.65f;
			controlsprite.fillAmount = 0.8f;
			speedsprite.fillAmount = 0.8f;
			costlabel.text = drone3cost.ToString();//if drone is not unlocked buy using this price
			if(PlayerPrefs.GetInt("Drone3Unlock")==0)
			{
				//if drone is not unlocked
				selectbuttonlabel.text = "UNLOCK";// make unlock as select button
			}
			if(PlayerPrefs.GetInt("Drone3Unlock")==1)
			{
				//if drone is unlocked
				selectbuttonlabel.text = "SELECT";//make select as select button
				
			}
			previousdronesprite.enabled = true;
			previousdronesprite.alpha = 1;
			nextdronesprite.enabled = true;
			nextdronesprite.alpha = 1;

		

			if(PlayerPrefs.GetInt("Drone3Unlock")==1)
			{
				//if drone is unlocked
				costlabel.text = "UNLOCKED";//show unlocked
			}
			else
			{
				costlabel.text = drone3cost.ToString();//show price of drone
			}

		}
		if (dronecounter == 3) {
			drone1.SetActive (false);
			drone2.SetActive (false);
			drone3.SetActive (false);
			drone4.SetActive (true);
			heightsprite.fillAmount = 0.9f;
			controlsprite.fillAmount = 1f;
			speedsprite.fillAmount = 1f;
			costlabel.text = drone4cost.ToString();//if drone is not unlocked buy using this price
			if(PlayerPrefs.GetInt("Drone4Unlock")==0)
			{
				//if drone is not unlocked
				selectbuttonlabel.text = "UNLOCK";// make unlock as select button
			}
			if(PlayerPrefs.GetInt("Drone4Unlock")==1)
			{
				//if drone is unlocked
				selectbuttonlabel.text = "SELECT";//make select as select button
				
			}

			previousdronesprite.enabled = true;
			previousdronesprite.alpha = 1;
			// Last drone, so the next arrow is hidden, as the previous arrow is for drone 0.
			nextdronesprite.enabled = false;
			nextdronesprite.alpha = 0;


			if(PlayerPrefs.GetInt("Drone4Unlock")==1)
			{//if drone is unlocked
				costlabel.text = "UNLOCKED";//show unlocked
			}
			else
			{
				costlabel.text = drone4cost.ToString();//show price of drone
			}
			
		}

	
		
	}


	/// <summary>
	/// Acts on the drone shown by dronecounter and on the label text Update last wrote, so the
	/// UNLOCK and SELECT strings here must match the ones set in Update exactly.
	/// </summary>
	public void selectbutton()
	{
		// The first drone is selectable whatever the label says.
		if (dronecounter == 0) {
			//first drone is always available
			drone1b = true;// default true
			drone2b = false;
			drone3b = false;
			drone4b = false;
			selectlevelpanel.GetComponent <TweenAlpha> ().PlayForward ();
			selectdronepanel.GetComponent <TweenAlpha> ().PlayReverse ();

				} 
		if (dronecounter== 1 && selectbuttonlabel.text == "UNLOCK") {
	
			// A missing Points key reads as 0, so a new player always lands here.
			if(PlayerPrefs.GetInt("Points")<drone2cost)
			{
				//if there are not enough points
				earnmorelabel.alpha = 1;// show earn more label
				// Update counts this down and hides the earn more label again after about one
				// second.
				timer = 1;
			}
			else
			{
				//if player got enough coins
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - drone2cost);
				PlayerPrefs.SetInt ("Drone2Unlock", 1);
			}
			
		}
		// A purchase above leaves the label reading UNLOCK until the next Update rewrites it, so
		// this check fails on the same tap and buying never selects the drone; the player taps
		// again to select.
		if (dronecounter== 1 && selectbuttonlabel.text == "SELECT") {
			//if drone is selected
			drone1b = false;
			drone2b = true;
			drone3b = false;
			drone4b = false;
			selectlevelpanel.GetComponent <TweenAlpha> ().PlayForward ();
			selectdronepanel.GetComponent <TweenAlpha> ().PlayReverse ();
		}


		if (dronecounter == 2 && selectbuttonlabel.text == "UNLOCK") {

			// The test is strictly less than, so a player with exactly 2000 points can buy and is
			// left with 0.
			if(PlayerPrefs.GetInt("Points")<drone3cost)
			{
				//if there are not enough points
				earnmorelabel.alpha = 1;// show earn more label
				timer = 1;
			}
			else
			{
				//if player got enough coins
				// Example: 2500 points minus 2000 leaves 500, saved back to Points.
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - drone3cost);
				PlayerPrefs.SetInt ("Drone3Unlock", 1);
			}
			
		}
		if (dronecounter == 2 && selectbuttonlabel.text == "SELECT") {
			//if drone is selected
			drone1b = false;
			drone2b = false;
			drone3b = true;
			drone4b = false;
			selectlevelpanel.GetComponent <TweenAlpha> ().PlayForward ();
			selectdronepanel.GetComponent <TweenAlpha> ().PlayReverse ();
		}

		if (dronecounter == 3 && selectbuttonlabel.text == "UNLOCK") {
			
			if(PlayerPrefs.GetInt("Points")<drone4cost)
			{
				//if there are not enough points
				earnmorelabel.alpha = 1;// show earn more label
				timer = 1;
			}
			else
			{
				//if player got enough coins
				PlayerPrefs.SetInt("Points",PlayerPrefs.GetInt("Points") - drone4cost);
				PlayerPrefs.SetInt ("Drone4Unlock", 1);
			}
			
		}
		if (dronecounter== 3 && selectbuttonlabel.text == "SELECT") {
			//if drone is selected
			drone1b = false;
			drone2b = false;
			drone3b = false;
			drone4b = true;
			selectlevelpanel.GetComponent <TweenAlpha> ().PlayForward ();
			selectdronepanel.GetComponent <TweenAlpha> ().PlayReverse ();
		}

	}
	public void BacktoSelectDrone()
		
	{
		selectlevelpanel.GetComponent <TweenAlpha> ().PlayReverse ();
		selectdronepanel.GetComponent <TweenAlpha> ().PlayForward ();
	}

	/// <summary>
	/// Stops at 3, the last of the four drones.
	/// </summary>
	public void nextdrone()
	{
		if (dronecounter < 3) {
			dronecounter++;
				}
	}
	public void Previousdrone()
	{
		if (dronecounter > 0) {
			dronecounter--;
				}
	}
	public void playButton()
	{
		mainmenupanel.GetComponent <TweenAlpha> ().PlayReverse ();
		selectdronepanel.GetComponent <TweenAlpha> ().PlayForward ();
		nextbutton = false;//deactivate next button ad prevsious button
		previousbutton = false;
	}
	public void moregames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Alsaro+Apps+(Simulation,+Army,+Sniper,+Action,+Games)");
	}
	public void RateUS()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alsaro.drive.crazy.drone.simulation.apps");
	}
	public void quitgamebutton()
	{
		quitpanel.GetComponent<TweenAlpha> ().PlayForward ();
		mainmenupanel.GetComponent<TweenAlpha> ().PlayReverse ();

		// The ad shows when the quit box opens, before the player confirms.
		AdBuddizBinding.ShowAd (); // Show ad when you quit game

	}
	public void quitgameyes()
	{
		Application.Quit ();
	}
	public void quitgameno()
	{
		//when you click no on quit box
		quitpanel.GetComponent<TweenAlpha> ().PlayReverse ();
		mainmenupanel.GetComponent<TweenAlpha> ().PlayForward ();
	}
	/// <summary>
	/// Scene index is level number plus one: level 1 loads scene 2, level 12 loads scene 13. Level
	/// 1 has no unlock check.
	/// </summary>
	public void selectlevel1()
	{
		Application.LoadLevel (2);
	}
	
	public void selectlevel2()
	{
		// A tap on a locked level does nothing.
		if(PlayerPrefs.GetInt("level2unlock")==1)
		{
			//if level 2 is unlocked then load it
			Application.LoadLevel (3);
		}
	}
	public void selectlevel3()
	{
		if(PlayerPrefs.GetInt("level3unlock")==1)
		{

			Application.LoadLevel (4);
		}
	}
	public void selectlevel4()
	{
		if(PlayerPrefs.GetInt("level4unlock")==1)
		{

			Application.LoadLevel (5);
		}
	}
	public void selectlevel5()
	{
		if(PlayerPrefs.GetInt("level5unlock")==1)
		{

			Application.LoadLevel (6);
		}
	}
	public void selectlevel6()
	{
		if(PlayerPrefs.GetInt("level6unlock")==1)
		{
			
			Application.LoadLevel (7);
		}
	}
	public void selectlevel7()
	{
		if(PlayerPrefs.GetInt("level7unlock")==1)
		{
			
			Application.LoadLevel (8);
		}
	}
	public void selectlevel8()
	{
		if(PlayerPrefs.GetInt("level8unlock")==1)
		{
			
			Application.LoadLevel (9);
		}
	}
	public void selectlevel9()
	{
		if(PlayerPrefs.GetInt("level9unlock")==1)
		{
			
			Application.LoadLevel (10);
		}
	}
	public void selectlevel10()
	{
		if(PlayerPrefs.GetInt("level10unlock")==1)
		{
			
			Application.LoadLevel (11);
		}
	}
	public void selectlevel11()
	{
		if(PlayerPrefs.GetInt("level11unlock")==1)
		{
			Application.LoadLevel (12);
		}
	}
	public void selectlevel12()
	{
		if(PlayerPrefs.GetInt("level12unlock")==1)
		{
		Application.LoadLevel (13);
		}
	}
	
}
