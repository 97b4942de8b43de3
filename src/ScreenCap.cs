using UnityEngine;

public class ScreenCap : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Return))
		{
			// The PlayerPrefs counter keeps file names unique across runs. The capture is five
			// times screen resolution.
			Application.CaptureScreenshot("templerun"+PlayerPrefs.GetInt("Screen")+".png",5);
			PlayerPrefs.SetInt("Screen",PlayerPrefs.GetInt("Screen")+1);
		}
	}
}
