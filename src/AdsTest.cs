/*
 * A shared instance wraps Advertisement: it initializes with the game id, shows an ad only when
 * the service reports ready (for both interstitial methods) and opens the store page.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsTest {

	public static AdsTest Instance = new AdsTest();
	public string gameId = "1234567";
	public string storeUrl = "https://play.google.com/store/apps/developer?id=Publisher";

	public void InitializAds(){
		Advertisement.Initialize(gameId);
	}

	public void _ShowAdmobIntertitial(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}
	}

	public void _ShowChartboostIntertitial(){
		_ShowAdmobIntertitial();
	}

	public void MoreApps(){
		Application.OpenURL(storeUrl);
	}
}
