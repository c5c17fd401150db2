using UnityEngine;

public class CheckPointCircleRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 10 degrees about local Z on every rendered frame. It is not scaled by deltaTime.
        transform.Rotate(0, 0, -10);
	
	}
}
