/*
 * Runs the main menu. Awake initializes ads, and Start flips a stored flag so the Unity ad runs on
 * alternate menu starts. Start also slides three buttons and two title texts into place with
 * iTween and clears the RateUs flag. Both play handlers load build index 2. Exit opens a
 * confirmation dialog and hides the other objects, No restores them, and Escape quits at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class MainMenuScript : MonoBehaviour {
	public GameObject[] hideAll;
	public GameObject exitDia;
	public GameObject[] buttons;
	public GameObject manuText, manutextVS;
	private bool isExitCalled;
    private void Awake()
    {
        AdsTest.Instance.InitializAds();
    }
    // Use this for initialization
    void Start () {
        // GetInt returns 0 for a missing key, so the first start shows the ad; after that the
        // stored value alternates 1, 0, 1.
        if (PlayerPrefs.GetInt("LevelFlagsss") == 0)
        {
               
                StartCoroutine(ShowUnityAdWhenReady());
            PlayerPrefs.SetInt("LevelFlagsss", 1);
        }
        else {
            PlayerPrefs.SetInt("LevelFlagsss", 0);
        }
        Time.timeScale = 1;
		isExitCalled = false;
		// All three buttons aim at y 40 in 480-high reference units but take 1, 3 and 5 seconds,
		// so they arrive one after another.
		iTween.MoveTo(buttons[0],iTween.Hash("y", Utils.getY(40), "loopType", iTween.LoopType.none, "time", 1.0f));
		iTween.MoveTo(buttons[1],iTween.Hash("y", Utils.getY(40), "loopType", iTween.LoopType.none, "time", 3.0f));
		iTween.MoveTo(buttons[2],iTween.Hash("y", Utils.getY(40), "loopType", iTween.LoopType.none, "time", 5.0f));
		
		iTween.MoveTo(manuText,iTween.Hash("x", Utils.getX(410), "loopType", iTween.LoopType.none, "time", 0.5f));
		iTween.MoveTo(manutextVS,iTween.Hash("x", Utils.getX(400), "loopType", iTween.LoopType.none, "time", 1.0f));
        if(PlayerPrefs.GetInt("RateUs") == 1)
        {
            PlayerPrefs.SetInt("RateUs",0);
        }

    }
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
	public void ButtonPlay()
	{
		Debug.Log("playyyyy");
        Application.LoadLevel(2);
    }
    public void playButton()
    {
        Debug.Log("playyyyy");
        Application.LoadLevel(2);
    }
	public void ButtonMore()
	{
        AdsTest.Instance.MoreApps();
	}
	public void ButtonYes()
	{
        Application.Quit();
    }
	public void ButtonNo()
	{
		isExitCalled = false;
		exitDia.SetActive(false);
		foreach(GameObject go in hideAll){
			go.SetActive(true);
		}
	}
	public void ButtonExit()
	{
		// The flag stops repeated presses from showing the interstitial again until ButtonNo
		// clears it.
		if(!isExitCalled){

            AdsTest.Instance._ShowChartboostIntertitial ();
			isExitCalled = true;
			exitDia.SetActive(true);
			foreach(GameObject go in hideAll){
				go.SetActive(false);
			}
		}
	}
    private IEnumerator ShowUnityAdWhenReady()
    {
        // Checks every half second, with no limit, until an ad is ready.
        while (!Advertisement.IsReady())
            yield return new WaitForSeconds(0.5f);

        Advertisement.Show();
    }
}
