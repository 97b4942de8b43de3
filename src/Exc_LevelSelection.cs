/*
 * Drives a level-selection screen: on start it shows an interstitial, resets the stored Level key
 * to 1, reads the unlocked count from PlayerPrefs capped at totalLevels, and gives each button up
 * to that index the new sprite and enables it. The last button enabled becomes the target that the
 * arrow eases toward every frame. OpenLevelb stores a chosen level number, OpenLevel shows the
 * loading object and loads a scene by build index, and the arrow buttons swap the two page
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Exc_LevelSelection : MonoBehaviour {

    public GameObject Levelpage1;
    public GameObject Levelpage2;
    public int totalLevels;
    int unlockedLevels;
    public GameObject loading;
    public Sprite newImage;
    public Button[] levels;
    public GameObject arrow;
    Transform pos;
	// Use this for initialization
	void Start () {
        AdsTest.Instance._ShowAdmobIntertitial();
        PlayerPrefs.SetInt("Level",1);
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("unlockedLevels") <= totalLevels)
        {
            unlockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        }
        else
        {
            unlockedLevels = totalLevels;
        }
        Debug.Log(unlockedLevels);
        for (int i = 0; i < levels.Length; i++)
        {
            // The test is inclusive, so unlockedLevels + 1 buttons open; a stored value of 0 still
            // enables button 0.
            if(i <= unlockedLevels)
            {
                levels[i].GetComponent<Image>().sprite = newImage;
                levels[i].GetComponent<Button>().enabled = true;
                pos = levels[i].transform;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame the arrow covers 2 * deltaTime of the remaining gap to a point 30 units above
        // the target, so it slows as it arrives.
        arrow.transform.position = Vector3.Lerp(arrow.transform.position, pos.position + new Vector3(0, 30, 0), 2 * Time.deltaTime);
	}
    public void OpenLevel(int a)
    {
        loading.SetActive(true);
        Application.LoadLevel(a);
    }
    public void OpenLevelb(int a)
    {
        PlayerPrefs.SetInt("Level", a);
    }
    public void ButtonBack()
    {
        Application.LoadLevel(Application.loadedLevel-1);
    }
    public void RightButton()
    {
        Levelpage2.SetActive(true);
        Levelpage1.SetActive(false);        
    }
    public void LeftButton()
    {
        Levelpage1.SetActive(true);
        Levelpage2.SetActive(false);
    }
}
