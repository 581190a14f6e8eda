using UnityEngine;
using System;

[System.Serializable]

public class AdmobInterstitial : MonoBehaviour {

	private static AdmobInterstitial s_Controller;
	#if UNITY_ANDROID
	 static AndroidJavaObject jo ;
	#endif
	static int iTime;

	public bool bol_ = true ;

	//// Interstitial Unit ID for Android:	
	public static string InterUnit_Id	= "ca-app-pub-0000000000000000/0000000000";
	public virtual void  Awake (){
	   
	    	s_Controller = this;		
		#if UNITY_ANDROID	
		    	jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
			jo.Call("playintads",InterUnit_Id);			
		#endif
	}

	public virtual void  Update (){
		#if UNITY_ANDROID
			if(jo.Call<bool>("isInterstitialLoaded") && bol_)
			{
				bol_ = false ;
				jo.Call("displayInterstitial");
				
			}
		#endif
	}

}
