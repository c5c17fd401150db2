/*
 * Flies the drone from two on-screen joysticks each frame. The left stick tilts this object up to
 * 10 degrees on its x and z axes and moves dronecopter along its local x and z axes. The right
 * stick climbs, descends and yaws dronecopter. Any left-stick input or an upward right stick sets
 * the static startcopter, which spins the four fans, and Collisions clears it. The static
 * maxheightreached is raised when a climb is blocked by maxheight, and General shows a label while
 * it holds.
 */
using UnityEngine;

public class DroneControl : MonoBehaviour {

    public GameObject dronecopter;
    public GameObject dronefan1;
    public GameObject dronefan2;
    public GameObject dronefan3;
    public GameObject dronefan4;
    public float speed;
    public float leftrightspeed;
    public float maxheight;
    public float rotationspeed;
    public float upspeed;
    private int speedcount;
    private float forwardspeed;
    public static bool startcopter;
   
    /// <summary>
    /// Degrees per frame for each fan: starts at 30, rises by 1 a frame up to 61, and falls near
    /// the ground.
    /// </summary>
    private float fanrotationspeed;
    public static bool maxheightreached;

    private bool playaudio;

    float fwdRotate;  // forward-backward rotation
    float sideRotate; // side-to-side rotation


	// Use this for initialization
	void Start () {

        // Start overrides any inspector value, so yaw runs at 60 degrees per second.
        rotationspeed = 60;
        speedcount = 0;
        forwardspeed = speed;
        fanrotationspeed = 30;
        maxheightreached = false;
        startcopter = false;

	}
	
	// Update is called once per frame
	void Update () {


        // Fans turn by fanrotationspeed degrees per frame, and only once startcopter is set.
        if (startcopter)
        {
            dronefan1.transform.Rotate(0, fanrotationspeed, 0);
            dronefan2.transform.Rotate(0, fanrotationspeed, 0);
            dronefan3.transform.Rotate(0, fanrotationspeed, 0);
            dronefan4.transform.Rotate(0, fanrotationspeed, 0);

        }

        // From 30 this reaches 61 after 31 frames and then stops rising.
        if (fanrotationspeed < 61)
        {
            fanrotationspeed++;
        }

        

       //movement
       //backward/forward movement
         if (TouchControlsKit.InputManager.GetAxis("joystick", "Horizontal") > 0 || TouchControlsKit.InputManager.GetAxis("joystick", "Horizontal") < 0)
           startcopter = true;


         if (TouchControlsKit.InputManager.GetAxis("joystick", "Vertical") > 0 || TouchControlsKit.InputManager.GetAxis("joystick", "Vertical") < 0)
           startcopter = true;


         // With the stick centred, tilt eases toward 0 by the fraction Time.deltaTime of its value
         // each frame, about 1.7% a frame at 60 fps.
         if (TouchControlsKit.InputManager.GetAxis("joystick", "Horizontal") == 0 && sideRotate != 0)
         {
             sideRotate = Mathf.Lerp(sideRotate, 0, Time.deltaTime);
         }

        if (TouchControlsKit.InputManager.GetAxis("joystick", "Vertical") == 0 && fwdRotate != 0)
        {
                 fwdRotate = Mathf.Lerp(fwdRotate, 0, Time.deltaTime);
         }
                 // Stick input adds half its value in degrees each frame, so from level a full
                 // stick reaches the 10-degree limit in 20 frames.
                 fwdRotate = fwdRotate + TouchControlsKit.InputManager.GetAxis("joystick", "Vertical") / 2;
                 sideRotate = sideRotate + TouchControlsKit.InputManager.GetAxis("joystick", "Horizontal") / 2;

         // Angles above 180 are wrapped into the negative range before the clamp to plus or minus
         // 10.
         if (fwdRotate > 180)
         {
             fwdRotate -= 360;
         }
         if (sideRotate > 180)
         {
             sideRotate -= 360;
         }

                 fwdRotate = Mathf.Clamp(fwdRotate, -10, 10);
                 sideRotate = Mathf.Clamp(sideRotate, -10, 10);

                 // The first write sets pitch; the second reads that back and sets roll to
                 // -sideRotate, keeping the y rotation in both.
                 transform.eulerAngles = new Vector3(fwdRotate, transform.eulerAngles.y, transform.eulerAngles.z);
                 transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -sideRotate);
                

         // Translate works on dronecopter's local axes: positive Vertical moves it along negative
         // local x at speed units per second, and Horizontal moves it along local z at half
         // leftrightspeed.
         dronecopter.transform.Translate(TouchControlsKit.InputManager.GetAxis("joystick", "Vertical")*-speed * Time.deltaTime, 0, 0);
         dronecopter.transform.Translate(0, 0, TouchControlsKit.InputManager.GetAxis("joystick", "Horizontal")* leftrightspeed*0.5f* Time.deltaTime);

        
        //Goup
        

           if(TouchControlsKit.InputManager.GetAxis("joyRight", "Vertical")<0)
        {
           // Descending clears maxheightreached, so General hides the height label.
           maxheightreached = false;
             dronecopter.transform.Translate(0, TouchControlsKit.InputManager.GetAxis("joyRight", "Vertical")*upspeed * Time.deltaTime, 0);
        }
          else if (TouchControlsKit.InputManager.GetAxis("joyRight", "Vertical") > 0)
        {

           startcopter = true;
            // Climbs only while below maxheight; at or above it the drone holds height and the
            // flag is raised instead.
            if (dronecopter.transform.position.y < maxheight)
            {
                dronecopter.transform.Translate(0, TouchControlsKit.InputManager.GetAxis("joyRight", "Vertical") * upspeed * Time.deltaTime, 0);
            }
            else
            {
                maxheightreached = true;
            }

            
            
        }

        
            // Yaw in degrees per second, taken from the right stick's horizontal axis.
            dronecopter.transform.Rotate(0, TouchControlsKit.InputManager.GetAxis("joyRight", "Horizontal") * rotationspeed * Time.deltaTime, 0);
        // Below height 27 the fans lose 2.5 a frame against the +1 above, a net 1.5 a frame, so
        // they wind down near the ground.
        if (dronecopter.transform.position.y < 27)
        {
            if (fanrotationspeed>0)
            fanrotationspeed = fanrotationspeed-2.5f;
        }
      
        

        
       
	
	}
}
