/*
 * Enables gravity on this object's Rigidbody after its first collision of any kind.
 */
using UnityEngine;

public class PipeCollider : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnCollisionEnter () 
	{	gameObject.rigidbody.useGravity = true;
	}
}
