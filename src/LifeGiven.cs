/*
 * Counts down from six seconds while enabled and shows the whole seconds left. At zero it hides
 * the give-life canvas and asks the menu script for the game-over menu. OnEnable restarts the
 * count and rearms showCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeGiven : MonoBehaviour {
	public GameObject giveLifeCanvas;
	public Text timeText;
	public float endTimer;
	public int showtime;
	MenuScriptCS hMenuScript;
	ControllerScriptCS hcontrol;
	
	public bool showCanvas=true;
	
	// Use this for initialization
	void Start () {
		
		endTimer =6f;
		
		
		hMenuScript = GameObject.Find("MenuGroup").GetComponent<MenuScriptCS>();
		hcontrol = GameObject.Find("MenuGroup").GetComponent<ControllerScriptCS>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		timeText.text = showtime.ToString();
		
		endTimer-=Time.deltaTime;
		// The cast truncates, so 0.9 seconds left already gives 0 and the game-over fires about
		// one second early.
		showtime =(int)endTimer;
		
		
		
		// showCanvas limits the game-over call to once a countdown.
		if(showtime<=0 && showCanvas)
		{
			endTimer =0;
			showCanvas=false;
			
			giveLifeCanvas.SetActive(false);
			hMenuScript.displayGameOverMenu();
		}
		
	}
	
	public void OnEnable()
	{
		endTimer =6f;
		showCanvas=true;
	}
	
	public void OnDisable()
	{
		endTimer =0;
		this.gameObject.SetActive(false);
	}
	
}
