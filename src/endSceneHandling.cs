using UnityEngine;



public class endSceneHandling : MonoBehaviour {

	public GameObject secondGorilla;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision coll)
	{
		Debug.Log ("enteringggggggggg") ;
		
		// Destroy is deferred to the end of the frame, so the next line still runs.
		Destroy(gameObject);
		secondGorilla.SetActive(true);
		
	}

}
