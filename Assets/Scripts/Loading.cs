/*
 * Initializes the ad services and prefetches and caches ads, then loads build index 1 after four
 * seconds of scaled time. Start resets timeScale to 1 so that this countdown runs even if an
 * earlier scene left time frozen.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Loading : MonoBehaviour {

    
    float timer=4;   

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        HZVideoAd.fetch("default");

        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
        AdBuddizBinding.CacheAds();

    }

    // Update is called once per frame
    void Update()
    {      
  
       
        if (timer >= 0)
        {
            timer = timer - Time.deltaTime;
        }


        if (timer <= 0)
        {
            Application.LoadLevel(1);
        }
    
	
	}
}
