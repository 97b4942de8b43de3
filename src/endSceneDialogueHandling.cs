/*
 * Handles the end-of-level dialog buttons, each showing the loading object first. Next adds one to
 * the stored Level and loads that scene, so Level 3 loads Level4. Restart reloads the stored
 * level, and Exit loads LevelSelection.
 */
using UnityEngine;

public class endSceneDialogueHandling : MonoBehaviour 
{
    public GameObject loading;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	//next button
	public void OnClickNextBtn()
	{
        loading.SetActive(true);
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level")+1);
        Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
    }
	
	public void OnClickRestartBtn()
	{
        loading.SetActive(true);
            Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
	}
	
	public void OnClickExitbtn()
	{
        loading.SetActive(true);
            Application.LoadLevel("LevelSelection");
	}
}
