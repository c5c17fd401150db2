/*
 * Creates a static Android plugin object that loads an interstitial for InterUnit_Id on Awake,
 * then Update polls it and displays the ad once loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
	public static string InterUnit_Id="YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	static AdmobInterstitial s_Controller;
	static AndroidJavaObject jo;
	static int iTime;
	public bool bol_=true;
	public void Awake() {
		s_Controller = this;

		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		
		jo.Call("playintads",InterUnit_Id);
	} 
	
	public void Update() {
		  // Clearing bol_ before displaying stops later frames from showing the ad again while it
		  // stays loaded.
		  if(jo.Call<bool>("isInterstitialLoaded") && bol_){
				bol_=false;
				jo.Call("displayInterstitial");          
        }  
	}
}
