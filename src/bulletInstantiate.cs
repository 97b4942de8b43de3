/*
 * Fires a bullet from this transform one second after start, then every two seconds as Shooting
 * reschedules itself with Invoke. Each bullet gets a forward force of 10000 and plays the fire
 * clip. stopcoroutinebullet cancels the pending Invoke, which ends the cycle.
 */
using UnityEngine;
using System.Collections;

public class bulletInstantiate : MonoBehaviour {
	
	public GameObject bullet;
	
	public AudioSource source;
	public AudioClip bulletfire;

	// Use this for initialization
	void Start () {

		Invoke("Shooting",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void Shooting() {
		
		GameObject instantiatedBullet = Instantiate(bullet,transform.position , transform.rotation) as GameObject;
		
		instantiatedBullet.GetComponent<Rigidbody>().AddForce(transform.forward * 10000);

		source.PlayOneShot(bulletfire);

		Invoke("Shooting",2);

	}

	IEnumerator waiting() 
	{
		yield return new WaitForSeconds(2);
		Shooting();
	}
	
	public void stopcoroutinebullet()
	{
		CancelInvoke();
	}
}
