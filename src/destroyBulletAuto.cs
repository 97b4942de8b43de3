using UnityEngine;

public class destroyBulletAuto : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Each projectile is removed two seconds after it starts, so spawned objects do not pile
		// up.
		Destroy(gameObject,2);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
