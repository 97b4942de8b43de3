/*
 * Shows the game-over menu by activating the object assigned to gameOverMenu.
 */
using UnityEngine;

public class MenuScriptCS : MonoBehaviour {

	public GameObject gameOverMenu;

	public void displayGameOverMenu(){
		gameOverMenu.SetActive(true);
	}
}
