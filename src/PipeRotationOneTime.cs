/*
 * Spins the object with torque pulses about -z every 0.1 s while its position stays fixed, and
 * zeroes its motion on any collision.
 */
using UnityEngine;
using System.Collections;

public class PipeRotationOneTime : MonoBehaviour {
	
	public Vector3 eulerAngleVelocity = new Vector3(0, 10, 0);
	public bool rotation;
    public Bounds wood;
	public Vector3 Pos;

    void Start () 
	{
		Pos = gameObject.transform.position;
		rotation = true;
		rigidbody.AddTorque(Vector3.back * Time.deltaTime * 10000000);

	}
	
	void Update () 
	{
		gameObject.transform.position = Pos;
		// The flag is cleared before the coroutine starts, so only one pulse is pending at a time;
		// RotationForce sets the flag again after its 0.1 s wait.
		if(rotation){
			rotation = false;
			StartCoroutine(RotationForce());
		}
	}
	IEnumerator RotationForce () 
	{
		yield return new WaitForSeconds(0.1f);
		rigidbody.AddTorque(Vector3.back * Time.deltaTime * 1000000);
		rotation = true;
	}
	void OnCollisionEnter (Collision col) 
	{
		// A collision stops the spin at once, but the next pulse starts it again.
		rigidbody.velocity = new Vector3(0,0,0);
		rigidbody.angularVelocity = new Vector3(0,0,0);
	}
}
