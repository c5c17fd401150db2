/*
 * Handles the drone's crashes and checkpoint pickups. A collision with any object not tagged
 * checkpoint or dabba shows the crash label, vibrates, fades out the controls, turns on gravity so
 * the drone drops, and starts a one-second countdown in Update that then sets the static gameover,
 * which General reads. Entering a checkpoint trigger adds 50 points, advances
 * General.checkpointcounter and destroys that checkpoint 0.1 s later.
 */
using UnityEngine;

public class Collisions : MonoBehaviour {

    public UIPanel controls;
    private float timer;
    private bool collisionoccured;
    public UILabel crashedsprite;
    private int points;

    public static bool gameover;
	// Use this for initialization
	void Start () {

        gameover = false;
        GetComponent<Rigidbody>().useGravity = false;
        timer = 2;
        crashedsprite.alpha = 0;
        points = PlayerPrefs.GetInt("Points");



	}
	
	// Update is called once per frame
	void Update () {

        if (collisionoccured)
        {
            if (timer >= 0)
            {
                timer = timer - Time.deltaTime;
            }

            if (timer <= 0)
            {
                gameover = true;
                collisionoccured = false;
               

            }

        }
        // Points are loaded from PlayerPrefs in Start and written back every frame, which is where
        // General's points label reads them from.
        PlayerPrefs.SetInt("Points", points);
	}
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag != "checkpoint" && collision.gameObject.tag != "dabba")
        {
            crashedsprite.alpha = 1;
            crashedsprite.GetComponent<TweenScale>().PlayForward();

            Handheld.Vibrate();

            collisionoccured = true;

            controls.GetComponent<TweenAlpha>().PlayReverse();
            
            GetComponent<Rigidbody>().useGravity = true;

            timer = 1;
        }
        // Hitting a dabba-tagged object stops the fans by clearing DroneControl's static
        // startcopter, without counting as a crash.
        if (collision.gameObject.tag == "dabba")
        {
            DroneControl.startcopter = false;
        }



    }
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "checkpoint")
        {
            
            points = points + 50;
            General.checkpointcounter++;
            Handheld.Vibrate();
            Destroy(col.gameObject, 0.1f);


            
        }



    }
}
