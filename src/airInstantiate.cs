using UnityEngine;

public class airInstantiate : MonoBehaviour {

	public GameObject air;
	// Use this for initialization
	void Start () {

		Invoke("airParticles",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void airParticles()
	{
		GameObject instantiatedAir = Instantiate(air,transform.position , transform.rotation) as GameObject;
		
		// The prefab must have a Rigidbody. The force pushes it along this object's forward axis.
		instantiatedAir.GetComponent<Rigidbody>().AddForce(transform.forward * 5000);

		// Re-invoking itself spawns air once per second.
		Invoke("airParticles",1);

	}
}
